-- State slices of the machines (read by the DW slice job; config entry DataProcessDbConfig).
CREATE TABLE IF NOT EXISTS CNC_SliceSate (
  id INT NOT NULL AUTO_INCREMENT,
  MachineID INT NOT NULL,
  StartTime DATETIME NOT NULL,
  EndTime DATETIME NOT NULL,
  Status INT NOT NULL COMMENT '1 shutdown, 2 run, 3 debug, 4 free, 5 fault',
  ProgramNum VARCHAR(64) NULL,
  IsExist INT NOT NULL DEFAULT 0,
  WordingModeId INT NOT NULL DEFAULT 0,
  WordingName VARCHAR(64) NULL,
  UserName VARCHAR(64) NULL,
  Remark VARCHAR(255) NULL,
  IsException INT NOT NULL DEFAULT 0,
  UpdateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (id),
  KEY IX_CNC_SliceSate_StartTime (StartTime),
  KEY IX_CNC_SliceSate_EndTime (EndTime)
) DEFAULT CHARSET=utf8mb4;
