-- Schema of a project database (named cid_pid, e.g. 12_3): the tables that Evnerix.Middlelayer.Dapper reads and writes.
-- InitDbConfig.InitTable runs this file as one batch against the project database; every statement may run again.

CREATE TABLE IF NOT EXISTS `CNC_SliceSate` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `MachineID` int(11) NOT NULL DEFAULT 0,
  `StartTime` datetime NOT NULL,
  `EndTime` datetime NOT NULL,
  `Status` int(11) NOT NULL DEFAULT 0 COMMENT '0 shutdown, 1 running, 2 debugging, 3 free, 4 fault, 5 change-over, above 5 grinding',
  `ProgramNum` varchar(100) NOT NULL DEFAULT '',
  `IsExist` int(11) NOT NULL DEFAULT 0,
  `WordingModeId` int(11) NOT NULL DEFAULT 0,
  `WordingName` varchar(100) NOT NULL DEFAULT '',
  `UserName` varchar(100) NOT NULL DEFAULT '',
  `Remark` varchar(500) NOT NULL DEFAULT '',
  `IsException` int(11) NOT NULL DEFAULT 0,
  `UpdateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (`id`),
  INDEX `index_machine_time` (`MachineID`, `StartTime`, `EndTime`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `CNC_DailySliceSate` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `date` date NOT NULL,
  `machineID` int(11) NOT NULL DEFAULT 0,
  `run` double NOT NULL DEFAULT 0,
  `debug` double NOT NULL DEFAULT 0,
  `free` double NOT NULL DEFAULT 0,
  `fault` double NOT NULL DEFAULT 0,
  `shutdown` double NOT NULL DEFAULT 0,
  `changeline` double NOT NULL DEFAULT 0,
  PRIMARY KEY (`id`),
  INDEX `index_machine_date` (`machineID`, `date`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `CNC_Production` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `machineID` int(11) NOT NULL DEFAULT 0,
  `yield` int(11) NOT NULL DEFAULT 0,
  `programCode` varchar(100) NOT NULL DEFAULT '',
  `dataTime` datetime NOT NULL,
  `StartTime` datetime NULL,
  `EndTime` datetime NULL,
  `CycleTime` double NOT NULL DEFAULT 0,
  `comment` varchar(200) NULL COMMENT 'drawing number/route number',
  `status` int(11) NOT NULL DEFAULT 1,
  `UpdateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (`id`),
  INDEX `index_machine_time` (`machineID`, `dataTime`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `CNC_AlarmAnalysresult` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `code` varchar(50) NOT NULL DEFAULT '',
  `source` int(11) NOT NULL DEFAULT 0 COMMENT 'machine id',
  `Stime` datetime NOT NULL,
  `Etime` datetime NOT NULL,
  `set` varchar(50) NOT NULL DEFAULT '' COMMENT 'fault type',
  `level` int(11) NOT NULL DEFAULT 0,
  `message` varchar(500) NOT NULL DEFAULT '',
  `status` int(11) NOT NULL DEFAULT 1,
  `IsFault` int(11) NOT NULL DEFAULT 0,
  `FaultContent` varchar(500) NOT NULL DEFAULT '',
  `FaultReason` varchar(500) NOT NULL DEFAULT '',
  `FaultSolution` varchar(500) NOT NULL DEFAULT '',
  `Remark` varchar(500) NOT NULL DEFAULT '',
  `MarkTime` datetime NULL,
  `UpdateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (`id`),
  INDEX `index_source_code` (`source`, `code`),
  INDEX `index_stime` (`Stime`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `CNC_ExceptionParamsSate` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `MachineId` int(11) NOT NULL DEFAULT 0,
  `Spindle` int(11) NOT NULL DEFAULT 0,
  `StartTime` datetime NOT NULL,
  `EndTime` datetime NOT NULL,
  `Type` int(11) NOT NULL DEFAULT 0,
  `Values` int(11) NOT NULL DEFAULT 0,
  `Uplimit` int(11) NOT NULL DEFAULT 0,
  `Downlimit` int(11) NOT NULL DEFAULT 0,
  `TotalSecond` int(11) NOT NULL DEFAULT 0,
  `Closed` int(11) NOT NULL DEFAULT 0,
  `UpdateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (`id`),
  INDEX `index_machine_time` (`MachineId`, `StartTime`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `KM_LabelCounter` (
  `id` bigint(20) NOT NULL AUTO_INCREMENT,
  `companyID` int(11) NOT NULL DEFAULT 0,
  `projectID` int(11) NOT NULL DEFAULT 0,
  `machineID` int(11) NOT NULL DEFAULT 0,
  `spindleID` int(11) NOT NULL DEFAULT 0,
  `programNum` varchar(100) NOT NULL DEFAULT '',
  `toolNum` int(11) NOT NULL DEFAULT 0,
  `cycleCounter` int(11) NOT NULL DEFAULT 0,
  `startTime` bigint(20) NOT NULL DEFAULT 0 COMMENT 'unix time in milliseconds',
  `endTime` bigint(20) NOT NULL DEFAULT 0 COMMENT 'unix time in milliseconds',
  PRIMARY KEY (`id`),
  INDEX `index_machine_tool` (`machineID`, `toolNum`, `endTime`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `KM_LocationAlarm` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `project_id` int(11) NOT NULL DEFAULT 0,
  `machine_id` int(11) NOT NULL DEFAULT 0,
  `spindle_name` varchar(100) NOT NULL DEFAULT '',
  `cutter_location_name` varchar(100) NOT NULL DEFAULT '',
  `program_no` varchar(100) NOT NULL DEFAULT '',
  `alarm_time` int(11) NOT NULL DEFAULT 0 COMMENT 'unix time in seconds',
  `error_msg` varchar(500) NOT NULL DEFAULT '',
  `alarm_grade` int(11) NOT NULL DEFAULT 0,
  `used_life` int(11) NOT NULL DEFAULT 0,
  `status` int(11) NOT NULL DEFAULT 1,
  `tool_state` int(11) NOT NULL DEFAULT 0,
  `record_type` int(11) NOT NULL DEFAULT 0,
  PRIMARY KEY (`id`),
  INDEX `index_machine_time` (`machine_id`, `alarm_time`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `KM_AlarmRecordData` (
  `id` bigint(20) NOT NULL AUTO_INCREMENT,
  `companyID` int(11) NOT NULL DEFAULT 0,
  `projectID` int(11) NOT NULL DEFAULT 0,
  `machineID` int(11) NOT NULL DEFAULT 0,
  `spindleID` int(11) NOT NULL DEFAULT 0,
  `programNum` varchar(100) NOT NULL DEFAULT '',
  `toolNum` int(11) NOT NULL DEFAULT 0,
  `alarmTime` int(11) NOT NULL DEFAULT 0 COMMENT 'unix time in seconds',
  `cycle_counter` int(11) NOT NULL DEFAULT 0,
  `alarmType` int(11) NOT NULL DEFAULT 0,
  `BLX_step_number` text NULL,
  `BLX_LL` text NULL,
  `BLX_UL` text NULL,
  `BLX_ult_LL` text NULL,
  `BLX_ult_UL` text NULL,
  `BLX_signal` text NULL,
  `Trend_time` text NULL,
  `Trend_feature` text NULL,
  `Trend_feature_out` text NULL,
  `Trend_feature_in` text NULL,
  `Trend_feature_max` text NULL,
  `Trend_feature_max_out` text NULL,
  `Trend_feature_max_in` text NULL,
  `Trend_UL` text NULL,
  `Trend_max_UL` text NULL,
  `Trend_avg` text NULL,
  `Trend_max_avg` text NULL,
  `Trend_huandao` text NULL,
  PRIMARY KEY (`id`),
  INDEX `index_machine_tool` (`machineID`, `spindleID`, `toolNum`, `alarmTime`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `TMS_SlicePeriod` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `programNum` varchar(100) NOT NULL DEFAULT '',
  `machineID` int(11) NOT NULL DEFAULT 0,
  `STATUS` int(11) NOT NULL DEFAULT 0,
  `starttime` datetime NOT NULL,
  `endtime` datetime NOT NULL,
  `updatetime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (`id`),
  INDEX `index_machine_program` (`machineID`, `programNum`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `TMS_ProgramList` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `mn` int(11) NOT NULL DEFAULT 0 COMMENT 'machine id',
  `pn` varchar(100) NOT NULL DEFAULT '' COMMENT 'program',
  `spn` varchar(100) NOT NULL DEFAULT '' COMMENT 'sub-program',
  `spindle` varchar(100) NOT NULL DEFAULT '',
  `tn` varchar(100) NOT NULL DEFAULT '' COMMENT 'tool',
  `ChangeTime` varchar(19) NOT NULL COMMENT 'yyyy-MM-dd HH:mm:ss',
  PRIMARY KEY (`id`),
  INDEX `index_changetime` (`ChangeTime`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `RET_Retrospect` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `MachineID` int(11) NOT NULL DEFAULT 0,
  `CycleCounter` int(11) NOT NULL DEFAULT 0,
  `Pn` varchar(100) NOT NULL DEFAULT '',
  `Spn` varchar(100) NOT NULL DEFAULT '',
  `Fro` int(11) NOT NULL DEFAULT 0,
  `Sro` int(11) NOT NULL DEFAULT 0,
  `Sn` varchar(500) NOT NULL DEFAULT '',
  `SpindleID` int(11) NOT NULL DEFAULT 0,
  `ToolNum` int(11) NOT NULL DEFAULT 0,
  `DataTime` datetime NOT NULL,
  `UpdateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (`id`),
  INDEX `index_machine_sn` (`MachineID`, `Sn`(100))
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `complete` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `t` datetime NOT NULL,
  `barcode` varchar(500) NOT NULL DEFAULT '',
  PRIMARY KEY (`id`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `evnerix_location_yield` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `machineID` int(11) NOT NULL DEFAULT 0,
  `sectionID` int(11) NOT NULL DEFAULT 0,
  `dataTime` datetime NOT NULL,
  `startTime` datetime NOT NULL,
  `endTime` datetime NOT NULL,
  `type` int(11) NOT NULL DEFAULT 0 COMMENT 'loss type, 0 unclassified',
  `subtraction` double NOT NULL DEFAULT 0 COMMENT 'yield lost',
  `workOrderId` varchar(50) NOT NULL DEFAULT '',
  `editor` int(11) NOT NULL DEFAULT 0,
  `edit_time` int(11) NOT NULL DEFAULT 0 COMMENT 'unix time in seconds',
  PRIMARY KEY (`id`),
  INDEX `index_machine_time` (`machineID`, `dataTime`),
  INDEX `index_section_time` (`sectionID`, `dataTime`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

CREATE TABLE IF NOT EXISTS `evnerix_location_alarm` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `sectionID` int(11) NOT NULL DEFAULT 0,
  `machine` varchar(100) NOT NULL DEFAULT '',
  `type` int(11) NOT NULL DEFAULT 0,
  `exception` int(11) NOT NULL DEFAULT 0,
  `parameter` varchar(500) NOT NULL DEFAULT '',
  `rule` int(11) NOT NULL DEFAULT 0,
  `abnormal_time` int(11) NOT NULL DEFAULT 0,
  `trigger` int(11) NOT NULL DEFAULT 0,
  `status` int(11) NOT NULL DEFAULT 0,
  `start_time` datetime NOT NULL,
  `end_time` datetime NOT NULL,
  `workOrderId` varchar(50) NOT NULL DEFAULT '',
  `pid` int(11) NOT NULL DEFAULT 0,
  `UpdateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (`id`),
  INDEX `index_pid_order` (`pid`, `workOrderId`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;

-- SN trace headers; the details go to monthly tables evnerix_check_sn_trace_detail_yyyyMM listed in evnerix_project_subtable
-- (TraceDetailTableRepository.CreateTable holds the same definitions and creates the monthly tables).
CREATE TABLE IF NOT EXISTS `evnerix_check_sn_trace` (
  `ID` bigint(20) NOT NULL AUTO_INCREMENT,
  `SN` varchar(500) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL COMMENT 'two-dimensional code',
  `ProductID` int(11) NOT NULL COMMENT 'product id',
  `MaterialID` int(11) NOT NULL DEFAULT 0 COMMENT 'material id',
  `SectionID` int(20) NOT NULL COMMENT 'section id',
  `MachineID` int(11) NOT NULL COMMENT 'machine id',
  `WorkOrder` varchar(20) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' COMMENT 'work order',
  `RouteID` int(11) NOT NULL DEFAULT 0 COMMENT 'route id',
  `UserID` int(20) NOT NULL DEFAULT 0 COMMENT 'user mid',
  `Result` varchar(20) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' COMMENT 'result',
  `CheckType` int(2) NOT NULL DEFAULT 0 COMMENT 'check type',
  `CreateTime` datetime(0) NOT NULL,
  `ProjectID` int(20) NOT NULL DEFAULT 0,
  `Status` int(2) NOT NULL DEFAULT 1,
  PRIMARY KEY (`ID`) USING BTREE,
  INDEX `sn` (`SN`) USING BTREE,
  INDEX `UserID` (`UserID`) USING BTREE,
  INDEX `CreateTime` (`CreateTime`) USING BTREE
) ENGINE = InnoDB AUTO_INCREMENT = 1 CHARACTER SET = utf8 COLLATE = utf8_general_ci ROW_FORMAT = DYNAMIC;

CREATE TABLE IF NOT EXISTS `evnerix_project_subtable` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `name` varchar(255) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' COMMENT 'split table name',
  `tablename` varchar(255) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' COMMENT 'original table name',
  `startid` bigint(20) NOT NULL DEFAULT 0 COMMENT 'smallest id of the split table',
  `endid` bigint(20) NOT NULL DEFAULT 0 COMMENT 'largest id, 0 while the table is current',
  `validtime` datetime(0) NOT NULL COMMENT 'month the table holds',
  `createtime` datetime(0) NOT NULL COMMENT 'creation time',
  `status` int(2) NOT NULL DEFAULT 1,
  PRIMARY KEY (`id`) USING BTREE
) ENGINE = InnoDB AUTO_INCREMENT = 1 CHARACTER SET = utf8 COLLATE = utf8_general_ci ROW_FORMAT = DYNAMIC;
