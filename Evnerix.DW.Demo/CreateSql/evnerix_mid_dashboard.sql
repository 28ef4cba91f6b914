-- Totals in seconds per machine written by the DW slice job (config entry MidDataProcess):
-- daily rows carry Date, hourly rows carry Hour.
CREATE TABLE IF NOT EXISTS evnerix_mid_dashboard (
  id INT NOT NULL AUTO_INCREMENT,
  MachineID INT NOT NULL,
  Date DATETIME NOT NULL,
  Hour DATETIME NOT NULL,
  Shutdown DOUBLE NOT NULL DEFAULT 0,
  Run DOUBLE NOT NULL DEFAULT 0,
  Debug DOUBLE NOT NULL DEFAULT 0,
  Free DOUBLE NOT NULL DEFAULT 0,
  Fault DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (id),
  KEY IX_evnerix_mid_dashboard_Date (Date),
  KEY IX_evnerix_mid_dashboard_Hour (Hour)
) DEFAULT CHARSET=utf8mb4;
