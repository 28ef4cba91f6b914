-- Schema of the TPM tables of ApiTpmDbContext (Evnerix.Middlelayer.TpmRepository).
-- MariaDB/MySQL; run against the mid/config database (DbSetting:DbConnection, evnerix_mid) after or before
-- 013's CreateSql/ApiConfig.sql, which holds the other tables this context maps. Re-runnable.
-- Columns follow src/Entities/TpmEntities.cs (table = DbSet name, column = property name; enums are int).
-- Each table is created with its key, then gets its columns with ADD COLUMN IF NOT EXISTS, so tables
-- 013 also maps (plan record, plan sign, spare-part record, ...) take the union of both parts' columns.

CREATE TABLE IF NOT EXISTS `evnerix_project_repair` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_repair`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machineid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `faultid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `report_level` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `work_type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `createtime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `takemid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `taketime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `signmid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `signtime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `repairmid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `repairtime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `completemid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `completetime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `checkmid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `checktime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `remark` longtext NULL,
    ADD COLUMN IF NOT EXISTS `images` longtext NULL,
    ADD COLUMN IF NOT EXISTS `refuse_recovery_info` longtext NULL,
    ADD COLUMN IF NOT EXISTS `refuse_repair_info` longtext NULL,
    ADD COLUMN IF NOT EXISTS `fault_description` longtext NULL,
    ADD COLUMN IF NOT EXISTS `fault_desc_img` longtext NULL,
    ADD COLUMN IF NOT EXISTS `real_faultid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `real_faultid_desc` longtext NULL,
    ADD COLUMN IF NOT EXISTS `last_repair_record` longtext NULL,
    ADD COLUMN IF NOT EXISTS `repair_process` longtext NULL,
    ADD COLUMN IF NOT EXISTS `repair_remark` longtext NULL,
    ADD COLUMN IF NOT EXISTS `add_repairmid` longtext NULL,
    ADD COLUMN IF NOT EXISTS `sparepartid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `sparepartout` longtext NULL,
    ADD COLUMN IF NOT EXISTS `offlinestatus` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_repair_report` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_repair_report`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machinelevel` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `start_level` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `space_time` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_repair_report_level` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_repair_report_level`
    ADD COLUMN IF NOT EXISTS `level` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machinelevel` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `project_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `usergroup_id` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_machine_fault` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_machine_fault`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `typeid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `parentid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `title` longtext NULL,
    ADD COLUMN IF NOT EXISTS `description` longtext NULL,
    ADD COLUMN IF NOT EXISTS `fault_type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_ip` longtext NULL;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_sparepart`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `title` longtext NULL,
    ADD COLUMN IF NOT EXISTS `brand` longtext NULL,
    ADD COLUMN IF NOT EXISTS `supplier` longtext NULL,
    ADD COLUMN IF NOT EXISTS `material` longtext NULL,
    ADD COLUMN IF NOT EXISTS `param` longtext NULL,
    ADD COLUMN IF NOT EXISTS `unit` longtext NULL,
    ADD COLUMN IF NOT EXISTS `warehouse` longtext NULL,
    ADD COLUMN IF NOT EXISTS `description` longtext NULL,
    ADD COLUMN IF NOT EXISTS `remark` longtext NULL,
    ADD COLUMN IF NOT EXISTS `typeid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `sku` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `max_sku` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `mini_sku` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `sku_limit` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `price` double NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `delivery_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `purchase_status` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `is_standard` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `is_substitute` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `is_common` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `order_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_ip` longtext NULL,
    ADD COLUMN IF NOT EXISTS `sku_report_mid` longtext NULL,
    ADD COLUMN IF NOT EXISTS `repair_upperlimit` double NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `approvaluser_mid` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart_type` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_sparepart_type`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `parentid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `title` longtext NULL,
    ADD COLUMN IF NOT EXISTS `userId` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart_machine` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_plan` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_plan`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machineid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `itemid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `instruction_cycle` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `instruction_mid` longtext NULL,
    ADD COLUMN IF NOT EXISTS `date_rang` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `starttime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `endtime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `count` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `first_instruction_time` longtext NULL;

CREATE TABLE IF NOT EXISTS `evnerix_project_plan_time` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_plan_time`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `planid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `instruction_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `instruction_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `information` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `original_instruction_time` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_plan_item` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_plan_item`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `typeid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machineid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `content` longtext NULL,
    ADD COLUMN IF NOT EXISTS `value_type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `mode` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `unit` longtext NULL,
    ADD COLUMN IF NOT EXISTS `up_limit` longtext NULL,
    ADD COLUMN IF NOT EXISTS `lower_limit` longtext NULL,
    ADD COLUMN IF NOT EXISTS `severity_level` longtext NULL,
    ADD COLUMN IF NOT EXISTS `failure_mode` longtext NULL,
    ADD COLUMN IF NOT EXISTS `work_instruction_url` longtext NULL,
    ADD COLUMN IF NOT EXISTS `result_demo_url` longtext NULL,
    ADD COLUMN IF NOT EXISTS `work_instruction_name` longtext NULL,
    ADD COLUMN IF NOT EXISTS `standard_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `instruction_cycle` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `remark` longtext NULL,
    ADD COLUMN IF NOT EXISTS `maintain_sparepart` longtext NULL,
    ADD COLUMN IF NOT EXISTS `maintain_tool` longtext NULL,
    ADD COLUMN IF NOT EXISTS `maintain_method` longtext NULL,
    ADD COLUMN IF NOT EXISTS `hit_item` longtext NULL,
    ADD COLUMN IF NOT EXISTS `faulttype` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_check` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_check`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `check_code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `duty_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `sectionid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `end_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machineid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `check_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `last_machine_status` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `this_machine_status` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `description` longtext NULL,
    ADD COLUMN IF NOT EXISTS `pic` longtext NULL,
    ADD COLUMN IF NOT EXISTS `remark` longtext NULL,
    ADD COLUMN IF NOT EXISTS `update_mid` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_plan_report` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_plan_report`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `mode` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `start_level` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `space_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `process_code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `end_level` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_plan_report_level` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_plan_report_level`
    ADD COLUMN IF NOT EXISTS `project_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `level` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `mode` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `usergroup_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `process_code` longtext NULL;

CREATE TABLE IF NOT EXISTS `evnerix_project_repair_add_user` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_repair_add_user`
    ADD COLUMN IF NOT EXISTS `repairid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `mid` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_repair_list` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_repair_list`
    ADD COLUMN IF NOT EXISTS `repairid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `title` longtext NULL,
    ADD COLUMN IF NOT EXISTS `content` longtext NULL,
    ADD COLUMN IF NOT EXISTS `creattime` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_repair_cooperate_reason` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_repair_cooperate_reason`
    ADD COLUMN IF NOT EXISTS `language` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `reason` longtext NULL;

CREATE TABLE IF NOT EXISTS `evnerix_andon_process` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_andon_process`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `name` longtext NULL,
    ADD COLUMN IF NOT EXISTS `creator` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `createtime` bigint NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `remark` longtext NULL,
    ADD COLUMN IF NOT EXISTS `repeattime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `node` longtext NULL;

CREATE TABLE IF NOT EXISTS `evnerix_andon_expection_type` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_andon_expection_type`
    ADD COLUMN IF NOT EXISTS `errorlevel` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `is_caloee` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `is_passprocess` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `level` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `name` longtext NULL,
    ADD COLUMN IF NOT EXISTS `parent` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `process_code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `second_usergroup` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `usergroup` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_andon_info` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_andon_info`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machine` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `station` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `expection_type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `cruent_level` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `creator` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `handler` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `handle_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `complete_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `approve_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `abnormal_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `process_code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `product_code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `work_order` longtext NULL,
    ADD COLUMN IF NOT EXISTS `remark` longtext NULL,
    ADD COLUMN IF NOT EXISTS `is_shutdown` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_andon_info_detail` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_andon_info_detail`
    ADD COLUMN IF NOT EXISTS `andon_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `createtime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `level` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `remark` longtext NULL,
    ADD COLUMN IF NOT EXISTS `user` longtext NULL;

CREATE TABLE IF NOT EXISTS `evnerix_project_production_time` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_procurement_process` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_procurement_process`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `cycle` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart_order` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_sparepart_order`
    ADD COLUMN IF NOT EXISTS `approve_node` longtext NULL,
    ADD COLUMN IF NOT EXISTS `approve_status` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `cost` decimal(18,2) NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `edit_time` bigint NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `order_code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `order_status` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `order_type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart_order_detail` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_sparepart_order_detail`
    ADD COLUMN IF NOT EXISTS `count` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `sparepart_code` longtext NULL;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart_audit` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_sparepart_audit`
    ADD COLUMN IF NOT EXISTS `approval_status` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `category` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    ADD COLUMN IF NOT EXISTS `creator_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `mode` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `project_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `repair_id` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart_audit_detail` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_sparepart_audit_detail`
    ADD COLUMN IF NOT EXISTS `apply_count` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `audit_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `qrcode` longtext NULL,
    ADD COLUMN IF NOT EXISTS `repair_status` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `replace_category` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `sparepart_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `update_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    ADD COLUMN IF NOT EXISTS `updator_mid` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_andon_station_config` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_andon_station_config`
    ADD COLUMN IF NOT EXISTS `default_error_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `project_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `station_type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machine_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `section_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `qualified_time` double NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `selfdeal_time` double NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `kicktank_time` double NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `change_cycle` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `creator_mid` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart_code` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_sparepart_code`
    ADD COLUMN IF NOT EXISTS `repair_count` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `sparepart_code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `sparepart_id` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_repair_edit_record` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_plan_report_tolerance` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart_order_approval` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_sparepart_order_approval`
    ADD COLUMN IF NOT EXISTS `approval_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    ADD COLUMN IF NOT EXISTS `order_id` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_andon_plan` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_andon_plan`
    ADD COLUMN IF NOT EXISTS `content` longtext NULL,
    ADD COLUMN IF NOT EXISTS `end` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `expectionid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machine` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `start` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_auto_calculation_data_hour_ttl` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_auto_calculation_data_hour_ttl`
    ADD COLUMN IF NOT EXISTS `endtime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    ADD COLUMN IF NOT EXISTS `ratetype` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `section` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `starttime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6);

CREATE TABLE IF NOT EXISTS `evnerix_project_outsourced_maintenance` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_outsourced_maintenance`
    ADD COLUMN IF NOT EXISTS `EditTime` bigint NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `MachineId` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `ProcessId` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `ProjectId` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `RepairTime` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `State` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `Creator` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `Editor` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `CreateTime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    ADD COLUMN IF NOT EXISTS `OrderNo` longtext NULL,
    ADD COLUMN IF NOT EXISTS `Section` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `Supplier` longtext NULL,
    ADD COLUMN IF NOT EXISTS `Price` double NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `CurrentLevel` int NOT NULL DEFAULT 0;
