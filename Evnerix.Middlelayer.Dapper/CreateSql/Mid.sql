-- Table of the mid database (DbSetting:DbConnection, evnerix_mid) that the SN trace search joins with a project
-- database's evnerix_check_sn_trace (TraceDetailRepository: okContainsDeviation = false, inspectionType = 2).
CREATE TABLE IF NOT EXISTS `evnerix_check_sn_trace_inspection` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `trace_id` bigint(20) NOT NULL DEFAULT 0 COMMENT 'evnerix_check_sn_trace.ID',
  `result` varchar(20) NOT NULL DEFAULT '' COMMENT '1 passed without deviation',
  `inspection_type` int(11) NOT NULL DEFAULT 0,
  `projectid` int(11) NOT NULL DEFAULT 0,
  `status` int(11) NOT NULL DEFAULT 1,
  `createtime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`id`),
  INDEX `index_trace` (`trace_id`, `projectid`, `status`)
) ENGINE = InnoDB DEFAULT CHARSET = utf8;
