-- Schema of the tables of ApiConfigDbContext (Evnerix.Middlelayer.Repository) and evnerix_fs_fileinfo.
-- MariaDB/MySQL; run against the mid/config database (DbSetting:DbConnection, evnerix_mid). Re-runnable.
-- Columns follow the entity classes in src/Entities (table = DbSet name, column = property name).
-- The six tables 014 (ApiTpmDbContext) maps with fuller entities are only created with their key here,
-- then get the columns this part reads with ADD COLUMN IF NOT EXISTS, so either part's schema may run first.

CREATE TABLE IF NOT EXISTS `evnerix_app_mute` (
    `id` int NOT NULL AUTO_INCREMENT,
    `mid` int NOT NULL DEFAULT 0,
    `projectid` int NOT NULL DEFAULT 0,
    `repairid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_app_project_config` (
    `id` int NOT NULL AUTO_INCREMENT,
    `appkey` longtext NULL,
    `appsecret` longtext NULL,
    `issendSMS` int NOT NULL DEFAULT 0,
    `signid` int NOT NULL DEFAULT 0,
    `projectId` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_app_project_message` (
    `id` int NOT NULL AUTO_INCREMENT,
    `tomid` int NOT NULL DEFAULT 0,
    `projectid` int NOT NULL DEFAULT 0,
    `repairid` int NOT NULL DEFAULT 0,
    `create_time` int NOT NULL DEFAULT 0,
    `type` int NOT NULL DEFAULT 0,
    `title` longtext NULL,
    `content` longtext NULL,
    `read_sign` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_app_project_user` (
    `id` int NOT NULL AUTO_INCREMENT,
    `mid` int NOT NULL DEFAULT 0,
    `appkey` longtext NULL,
    `openid` longtext NULL,
    `projectId` int NOT NULL DEFAULT 0,
    `refresh_time` datetime(6) NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_client_version` (
    `id` int NOT NULL AUTO_INCREMENT,
    `version` longtext NULL,
    `name` longtext NULL,
    `programname` longtext NULL,
    `url` longtext NULL,
    `desc` longtext NULL,
    `createtime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `updatetime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `client` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_company` (
    `id` int NOT NULL AUTO_INCREMENT,
    `chinesename` longtext NULL,
    `chinesepinyin` longtext NULL,
    `country` longtext NULL,
    `province` longtext NULL,
    `city` longtext NULL,
    `county` longtext NULL,
    `detailaddress` longtext NULL,
    `fatherid` int NOT NULL DEFAULT 0,
    `brandid` int NOT NULL DEFAULT 0,
    `industry_first` int NOT NULL DEFAULT 0,
    `industry_second` int NOT NULL DEFAULT 0,
    `industry_third` int NOT NULL DEFAULT 0,
    `lat` double NOT NULL DEFAULT 0,
    `lon` double NOT NULL DEFAULT 0,
    `telephone` longtext NULL,
    `website` longtext NULL,
    `email` longtext NULL,
    `type` int NOT NULL DEFAULT 0,
    `litpic` longtext NULL,
    `description` longtext NULL,
    `mid` int NOT NULL DEFAULT 0,
    `companycode` longtext NULL,
    `identification` longtext NULL,
    `contact` longtext NULL,
    `create_time` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_dashboard_factory` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `project_id` int NOT NULL DEFAULT 0,
    `sorting` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_fs_fileinfo` (
    `FileId` varchar(255) NOT NULL DEFAULT '',
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    `CreateTime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `UploadDate` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `FileName` longtext NULL,
    `FileActualName` longtext NULL,
    `FileSize` double NOT NULL DEFAULT 0,
    `FileAbsolutePath` longtext NULL,
    `FileType` longtext NULL,
    `FileUrl` longtext NULL,
    `FileChunkSize` double NOT NULL DEFAULT 0,
    `FileStatus` longtext NULL,
    `FileBreakInfos` longtext NULL,
    `ModuleName` longtext NULL,
    `SubModuleName` longtext NULL,
    `LastModify` double NOT NULL DEFAULT 0,
    `Description` longtext NULL,
    `Extend1` longtext NULL,
    `Extend2` longtext NULL,
    PRIMARY KEY (`FileId`),
    KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_industry_first` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_industry_second` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `firstid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_industry_third` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `firstid` int NOT NULL DEFAULT 0,
    `secondid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_level` (
    `id` int NOT NULL AUTO_INCREMENT,
    `title` longtext NULL,
    `description` longtext NULL,
    `parentid` int NOT NULL DEFAULT 0,
    `sorting` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_location_city` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `code` longtext NULL,
    `province_code` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_location_county` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `code` longtext NULL,
    `city_code` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_location_province` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `code` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project` (
    `id` int NOT NULL AUTO_INCREMENT,
    `title` longtext NULL,
    `description` longtext NULL,
    `companyid` int NOT NULL DEFAULT 0,
    `mid` int NOT NULL DEFAULT 0,
    `dutymid` int NOT NULL DEFAULT 0,
    `salesmid` int NOT NULL DEFAULT 0,
    `typeid` int NOT NULL DEFAULT 0,
    `language` int NOT NULL DEFAULT 0,
    `createtime` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_bussinese_user` (
    `id` int NOT NULL AUTO_INCREMENT,
    `userid` int NOT NULL DEFAULT 0,
    `bussineseid` int NOT NULL DEFAULT 0,
    `projectid` int NOT NULL DEFAULT 0,
    `updator` int NOT NULL DEFAULT 0,
    `updatetime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_config_frequency` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `train` longtext NULL,
    `addTime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `uid` longtext NULL,
    `describe` longtext NULL,
    `projectid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_dashboard_machine_group` (
    `id` int NOT NULL AUTO_INCREMENT,
    `machineid` longtext NULL,
    `group` longtext NULL,
    `createtime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `projectid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_dashboard_page` (
    `id` int NOT NULL AUTO_INCREMENT,
    `page_title` longtext NULL,
    `page_code` longtext NULL,
    `img_url` longtext NULL,
    `page_description` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_dashboard_page_patial` (
    `id` int NOT NULL AUTO_INCREMENT,
    `page_code` longtext NULL,
    `page_patial_code` longtext NULL,
    `title` longtext NULL,
    `x` int NOT NULL DEFAULT 0,
    `y` int NOT NULL DEFAULT 0,
    `w` int NOT NULL DEFAULT 0,
    `h` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_dashboard_page_patial_condition` (
    `id` int NOT NULL AUTO_INCREMENT,
    `page_patial_code` longtext NULL,
    `page_patial_condition_code` longtext NULL,
    `type` int NOT NULL DEFAULT 0,
    `des` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_dashboard_project_config` (
    `id` int NOT NULL AUTO_INCREMENT,
    `project_id` int NOT NULL DEFAULT 0,
    `dashboard_page_id` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_email_config` (
    `id` int NOT NULL AUTO_INCREMENT,
    `send` longtext NULL,
    `server` longtext NULL,
    `code` longtext NULL,
    `project` int NOT NULL DEFAULT 0,
    `time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_email_machine` (
    `id` int NOT NULL AUTO_INCREMENT,
    `machineid` int NOT NULL DEFAULT 0,
    `server` int NOT NULL DEFAULT 0,
    `mid` int NOT NULL DEFAULT 0,
    `project` int NOT NULL DEFAULT 0,
    `time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_group` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `departid` int NOT NULL DEFAULT 0,
    `projectid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_level` (
    `id` int NOT NULL AUTO_INCREMENT,
    `title` longtext NULL,
    `projectid` int NOT NULL DEFAULT 0,
    `parentid` int NOT NULL DEFAULT 0,
    `levelid` int NOT NULL DEFAULT 0,
    `description` longtext NULL,
    `cout` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_level_section` (
    `id` int NOT NULL AUTO_INCREMENT,
    `dutymid` int NOT NULL DEFAULT 0,
    `title` longtext NULL,
    `projectid` int NOT NULL DEFAULT 0,
    `levelid` int NOT NULL DEFAULT 0,
    `parentid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_level_section_machine` (
    `id` int NOT NULL AUTO_INCREMENT,
    `section_id` int NOT NULL DEFAULT 0,
    `machine_id` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_line_storage` (
    `id` int NOT NULL AUTO_INCREMENT,
    `section_id` int NOT NULL DEFAULT 0,
    `storage_code` longtext NULL,
    `storage_name` longtext NULL,
    `project_id` int NOT NULL DEFAULT 0,
    `ipaddress` longtext NULL,
    `macaddress` longtext NULL,
    `com_port` int NOT NULL DEFAULT 0,
    `print_category` int NOT NULL DEFAULT 0,
    `print_port` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_line_storage_authority` (
    `id` int NOT NULL AUTO_INCREMENT,
    `storage_id` int NOT NULL DEFAULT 0,
    `section_id` int NOT NULL DEFAULT 0,
    `user_id` int NOT NULL DEFAULT 0,
    `use_authority` int NOT NULL DEFAULT 0,
    `manage_authority` int NOT NULL DEFAULT 0,
    `creator_id` int NOT NULL DEFAULT 0,
    `create_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `project_id` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_machine` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectid` int NOT NULL DEFAULT 0,
    `title` longtext NULL,
    `description` longtext NULL,
    `brand` int NOT NULL DEFAULT 0,
    `code` longtext NULL,
    `current_status` int NOT NULL DEFAULT 0,
    `factory` longtext NULL,
    `factory_code` longtext NULL,
    `image` longtext NULL,
    `ip` longtext NULL,
    `mid` int NOT NULL DEFAULT 0,
    `model` longtext NULL,
    `savedaycomment` longtext NULL,
    `savedays` longtext NULL,
    `sorting` int NOT NULL DEFAULT 0,
    `time` int NOT NULL DEFAULT 0,
    `typeid` int NOT NULL DEFAULT 0,
    `made_date` longtext NULL,
    `tool_count` int NOT NULL DEFAULT 0,
    `category` int NOT NULL DEFAULT 0,
    `attribution` int NOT NULL DEFAULT 0,
    `attribute` int NOT NULL DEFAULT 0,
    `machinelevel` int NOT NULL DEFAULT 0,
    `remarks` longtext NULL,
    `asset_code` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_machine_attribution` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectid` int NOT NULL DEFAULT 0,
    `machine` int NOT NULL DEFAULT 0,
    `parent` int NOT NULL DEFAULT 0,
    `attribution` int NOT NULL DEFAULT 0,
    `name` longtext NULL,
    `station` int NOT NULL DEFAULT 0,
    `createtime` int NOT NULL DEFAULT 0,
    `creator` int NOT NULL DEFAULT 0,
    `sparepart_id` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_machine_documentmanagement` (
    `id` int NOT NULL AUTO_INCREMENT,
    `title` longtext NULL,
    `url` longtext NULL,
    `projectid` int NOT NULL DEFAULT 0,
    `machineid` int NOT NULL DEFAULT 0,
    `machinetypeid` int NOT NULL DEFAULT 0,
    `type` int NOT NULL DEFAULT 0,
    `machine_life` int NOT NULL DEFAULT 0,
    `amount` longtext NULL,
    `create_mid` int NOT NULL DEFAULT 0,
    `create_time` int NOT NULL DEFAULT 0,
    `remark` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_machine_documenttype` (
    `id` int NOT NULL AUTO_INCREMENT,
    `title` longtext NULL,
    `creator` int NOT NULL DEFAULT 0,
    `create_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `editor` int NOT NULL DEFAULT 0,
    `projectid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_machine_extend` (
    `id` int NOT NULL AUTO_INCREMENT,
    `machine_id` int NOT NULL DEFAULT 0,
    `machine_name` longtext NULL,
    `typical_application` longtext NULL,
    `inside_diameter` longtext NULL,
    `outside_diameter` longtext NULL,
    `radial_load` longtext NULL,
    `axial_load` longtext NULL,
    `pressure` longtext NULL,
    `speed` longtext NULL,
    `temperature` longtext NULL,
    `rotation` longtext NULL,
    `sample_lubrication` longtext NULL,
    `oil_hydraulic` longtext NULL,
    `oil_lubrication` longtext NULL,
    `signal_monitor` longtext NULL,
    `position` longtext NULL,
    `machine_size` longtext NULL,
    `machine_shortname` longtext NULL,
    `responsor` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_machine_node` (
    `id` int NOT NULL AUTO_INCREMENT,
    `node_name` int NOT NULL DEFAULT 0,
    `node_info` longtext NULL,
    `node_time` bigint NOT NULL DEFAULT 0,
    `node_cost` decimal(65,30) NOT NULL DEFAULT 0,
    `node_operator` int NOT NULL DEFAULT 0,
    `projectid` int NOT NULL DEFAULT 0,
    `machine` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_machine_type` (
    `id` int NOT NULL AUTO_INCREMENT,
    `title` longtext NULL,
    `projectid` int NOT NULL DEFAULT 0,
    `parentid` int NOT NULL DEFAULT 0,
    `description` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_monthreport_config` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `cycle` int NOT NULL DEFAULT 0,
    `day_interval` longtext NULL,
    `send_time` longtext NULL,
    `first_date` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `remark` longtext NULL,
    `project_id` int NOT NULL DEFAULT 0,
    `create_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `create_mid` int NOT NULL DEFAULT 0,
    `template_id` int NOT NULL DEFAULT 0,
    `sectionids` longtext NULL,
    `user_mids` longtext NULL,
    `product_id` int NOT NULL DEFAULT 0,
    `company_id` int NOT NULL DEFAULT 0,
    `send_type` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_monthreport_config_template` (
    `id` int NOT NULL AUTO_INCREMENT,
    `parent_id` int NOT NULL DEFAULT 0,
    `template_id` int NOT NULL DEFAULT 0,
    `title` longtext NULL,
    `project_id` int NOT NULL DEFAULT 0,
    `create_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `axios` int NOT NULL DEFAULT 0,
    `tab` int NOT NULL DEFAULT 0,
    `val` double NOT NULL DEFAULT 0,
    `param` longtext NULL,
    `send_type` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_monthreport_sendrecord` (
    `id` int NOT NULL AUTO_INCREMENT,
    `config_id` int NOT NULL DEFAULT 0,
    `send_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `file_path` longtext NULL,
    `file_content` longblob NULL,
    `accept_mid` int NOT NULL DEFAULT 0,
    `accept_usernames` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_parameter` (
    `id` int NOT NULL AUTO_INCREMENT,
    `project_id` int NOT NULL DEFAULT 0,
    `category` longtext NULL,
    `code` longtext NULL,
    `module` longtext NULL,
    `name` longtext NULL,
    `unit` longtext NULL,
    `type` int NOT NULL DEFAULT 0,
    `description` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_parameter_extend` (
    `id` int NOT NULL AUTO_INCREMENT,
    `parameter_id` int NOT NULL DEFAULT 0,
    `project_id` int NOT NULL DEFAULT 0,
    `key` longtext NULL,
    `value` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_plan_item` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_plan_item`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machineid` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_plan_record` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_plan_record`
    ADD COLUMN IF NOT EXISTS `actual_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `planid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `plan_time_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `itemid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `value` longtext NULL,
    ADD COLUMN IF NOT EXISTS `create_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `imgurl` longtext NULL,
    ADD COLUMN IF NOT EXISTS `sparepartout` longtext NULL,
    ADD COLUMN IF NOT EXISTS `actual_standard_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `corepairer` longtext NULL;

CREATE TABLE IF NOT EXISTS `evnerix_project_plan_sign` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_plan_sign`
    ADD COLUMN IF NOT EXISTS `create_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machine_id` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_process` (
    `id` int NOT NULL AUTO_INCREMENT,
    `Process_name` longtext NULL,
    `Product_code` longtext NULL,
    `Process_Seq` int NOT NULL DEFAULT 0,
    `Process_Type` longtext NULL,
    `ProjectId` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_product` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `code` longtext NULL,
    `drawingcode` longtext NULL,
    `projectid` int NOT NULL DEFAULT 0,
    `remark` longtext NULL,
    `creatorid` int NOT NULL DEFAULT 0,
    `createtime` int NOT NULL DEFAULT 0,
    `image` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_product_report` (
    `id` int NOT NULL AUTO_INCREMENT,
    `plan_id` int NOT NULL DEFAULT 0,
    `projectid` int NOT NULL DEFAULT 0,
    `machineid` int NOT NULL DEFAULT 0,
    `output` int NOT NULL DEFAULT 0,
    `time` int NOT NULL DEFAULT 0,
    `code` longtext NULL,
    `nok_number` int NOT NULL DEFAULT 0,
    `worker_code` longtext NULL,
    `worker_name` longtext NULL,
    `produced_program_number` longtext NULL,
    `start_time` int NOT NULL DEFAULT 0,
    `end_time` int NOT NULL DEFAULT 0,
    `actual_output` int NOT NULL DEFAULT 0,
    `draw_number` longtext NULL,
    `product_name` longtext NULL,
    `product_code` longtext NULL,
    `route_id` int NOT NULL DEFAULT 0,
    `station` int NOT NULL DEFAULT 0,
    `shift_id` int NOT NULL DEFAULT 0,
    `processid` int NOT NULL DEFAULT 0,
    `uid` int NOT NULL DEFAULT 0,
    `industrial_waste` int NOT NULL DEFAULT 0,
    `material_waste` int NOT NULL DEFAULT 0,
    `approval_usermid` int NOT NULL DEFAULT 0,
    `approval_status` int NOT NULL DEFAULT 0,
    `approval_time` int NOT NULL DEFAULT 0,
    `route_name` longtext NULL,
    `rest_minutes` double NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_product_route` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectId` int NOT NULL DEFAULT 0,
    `productId` int NOT NULL DEFAULT 0,
    `name` longtext NULL,
    `levelId` int NOT NULL DEFAULT 0,
    `sectionId` int NOT NULL DEFAULT 0,
    `serialNumber` int NOT NULL DEFAULT 0,
    `description` longtext NULL,
    `working_hours` double NOT NULL DEFAULT 0,
    `prepare` double NOT NULL DEFAULT 0,
    `machine_type` int NOT NULL DEFAULT 0,
    `create_usermid` int NOT NULL DEFAULT 0,
    `addTime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_product_structure` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectid` int NOT NULL DEFAULT 0,
    `parent_id` int NOT NULL DEFAULT 0,
    `itemid` int NOT NULL DEFAULT 0,
    `itemtype` int NOT NULL DEFAULT 0,
    `itemcount` int NOT NULL DEFAULT 0,
    `user` int NOT NULL DEFAULT 0,
    `datetime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_production_configuration` (
    `id` int NOT NULL AUTO_INCREMENT,
    `machine_id` int NOT NULL DEFAULT 0,
    `projectid` int NOT NULL DEFAULT 0,
    `x` double NOT NULL DEFAULT 0,
    `y` double NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_repair` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_repair`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machineid` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_rest_type` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `range` int NOT NULL DEFAULT 0,
    `startTime` longtext NULL,
    `endTime` longtext NULL,
    `addTime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `uid` longtext NULL,
    `projectid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_section` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectid` int NOT NULL DEFAULT 0,
    `title` longtext NULL,
    `type` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_shift` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectid` int NOT NULL DEFAULT 0,
    `sectionid` int NOT NULL DEFAULT 0,
    `title` longtext NULL,
    `start_time` int NOT NULL DEFAULT 0,
    `end_time` int NOT NULL DEFAULT 0,
    `description` longtext NULL,
    `create_mid` int NOT NULL DEFAULT 0,
    `create_time` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_sparepart`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `title` longtext NULL,
    ADD COLUMN IF NOT EXISTS `is_substitute` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_sparepart_record` (
    `id` int NOT NULL AUTO_INCREMENT,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
ALTER TABLE `evnerix_project_sparepart_record`
    ADD COLUMN IF NOT EXISTS `projectid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `sparepartid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_time` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `create_mid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `machineid` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `number` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `supplier` longtext NULL,
    ADD COLUMN IF NOT EXISTS `operate_mid` longtext NULL,
    ADD COLUMN IF NOT EXISTS `price` double NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `sum_price` double NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `IO_type` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `is_exchange` int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `order_code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `remark` longtext NULL,
    ADD COLUMN IF NOT EXISTS `last_sku` float NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS `record_code` longtext NULL,
    ADD COLUMN IF NOT EXISTS `relation_repair` int NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS `evnerix_project_station` (
    `id` int NOT NULL AUTO_INCREMENT,
    `sectionid` int NOT NULL DEFAULT 0,
    `dutymid` int NOT NULL DEFAULT 0,
    `shiftid` int NOT NULL DEFAULT 0,
    `created_at` int NOT NULL DEFAULT 0,
    `groupid` int NOT NULL DEFAULT 0,
    `starttime` int NOT NULL DEFAULT 0,
    `endtime` int NOT NULL DEFAULT 0,
    `departid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_sync_config` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectId` int NOT NULL DEFAULT 0,
    `module` int NOT NULL DEFAULT 0,
    `table` longtext NULL,
    `createDate` longtext NULL,
    `modifyDate` longtext NULL,
    `lastupdate` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_type` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `description` longtext NULL,
    `roleid` int NOT NULL DEFAULT 0,
    `flag` longtext NULL,
    `icon` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_user` (
    `id` int NOT NULL AUTO_INCREMENT,
    `mid` int NOT NULL DEFAULT 0,
    `name` longtext NULL,
    `sex` int NOT NULL DEFAULT 0,
    `work_code` longtext NULL,
    `sectionid` int NOT NULL DEFAULT 0,
    `usergroupid` longtext NULL,
    `is_shift` int NOT NULL DEFAULT 0,
    `projectid` int NOT NULL DEFAULT 0,
    `create_time` int NOT NULL DEFAULT 0,
    `rank` longtext NULL,
    `mobile` longtext NULL,
    `fixed_line` longtext NULL,
    `work_email` longtext NULL,
    `weixin_account` longtext NULL,
    `staff_status` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_user_group` (
    `id` int NOT NULL AUTO_INCREMENT,
    `mid` int NOT NULL DEFAULT 0,
    `groupid` int NOT NULL DEFAULT 0,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_user_info_key` (
    `id` int NOT NULL AUTO_INCREMENT,
    `title` longtext NULL,
    `description` longtext NULL,
    `usergroupid` int NOT NULL DEFAULT 0,
    `unit` longtext NULL,
    `projectid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_user_info_value` (
    `id` int NOT NULL AUTO_INCREMENT,
    `keyid` int NOT NULL DEFAULT 0,
    `mid` int NOT NULL DEFAULT 0,
    `value` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_usergroup` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectid` int NOT NULL DEFAULT 0,
    `sectionid` int NOT NULL DEFAULT 0,
    `title` longtext NULL,
    `nickname` longtext NULL,
    `description` longtext NULL,
    `create_mid` int NOT NULL DEFAULT 0,
    `number` int NOT NULL DEFAULT 0,
    `time` int NOT NULL DEFAULT 0,
    `create_ip` longtext NULL,
    `parentid` int NOT NULL DEFAULT 0,
    `role_id` int NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_working_calendar` (
    `id` int NOT NULL AUTO_INCREMENT,
    `working_group` int NOT NULL DEFAULT 0,
    `user_mid` int NOT NULL DEFAULT 0,
    `machine_id` int NOT NULL DEFAULT 0,
    `date` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `shift_id` int NOT NULL DEFAULT 0,
    `project_id` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_working_cost` (
    `id` int NOT NULL AUTO_INCREMENT,
    `usergroup_id` int NOT NULL DEFAULT 0,
    `work_cost` decimal(65,30) NOT NULL DEFAULT 0,
    `creator` int NOT NULL DEFAULT 0,
    `create_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `projectid` int NOT NULL DEFAULT 0,
    `editor` int NOT NULL DEFAULT 0,
    `complex_id` int NOT NULL DEFAULT 0,
    `complex_name` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_working_group` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `create_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `creator_mid` int NOT NULL DEFAULT 0,
    `project_id` int NOT NULL DEFAULT 0,
    `start_date` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `section_id` int NOT NULL DEFAULT 0,
    `user_mids` longtext NULL,
    `interval` int NOT NULL DEFAULT 0,
    `shift_ids` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_working_machine_set` (
    `id` int NOT NULL AUTO_INCREMENT,
    `section_id` int NOT NULL DEFAULT 0,
    `workinggroup_id` int NOT NULL DEFAULT 0,
    `user_mid` int NOT NULL DEFAULT 0,
    `station_id` int NOT NULL DEFAULT 0,
    `machine_id` int NOT NULL DEFAULT 0,
    `project_id` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_working_relation_machine` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectid` int NOT NULL DEFAULT 0,
    `section` int NOT NULL DEFAULT 0,
    `workgroup_id` int NOT NULL DEFAULT 0,
    `station` int NOT NULL DEFAULT 0,
    `machine` int NOT NULL DEFAULT 0,
    `employs` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_working_relation_user` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectid` int NOT NULL DEFAULT 0,
    `section` int NOT NULL DEFAULT 0,
    `workgroup_id` int NOT NULL DEFAULT 0,
    `employ` int NOT NULL DEFAULT 0,
    `stations` longtext NULL,
    `machines` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_project_workinggroup_calendar` (
    `id` int NOT NULL AUTO_INCREMENT,
    `user_mid` int NOT NULL DEFAULT 0,
    `shift_id` int NOT NULL DEFAULT 0,
    `date` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `project_id` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_system_config` (
    `id` int NOT NULL AUTO_INCREMENT,
    `key` longtext NULL,
    `value` longtext NULL,
    `name` longtext NULL,
    `type` longtext NULL,
    `description` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_tr_dict` (
    `id` int NOT NULL AUTO_INCREMENT,
    `cat` longtext NULL,
    `dkey` longtext NULL,
    `dval` longtext NULL,
    `createtime` int NOT NULL DEFAULT 0,
    `projectId` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_tr_material_supplier` (
    `id` int NOT NULL AUTO_INCREMENT,
    `material_id` int NOT NULL DEFAULT 0,
    `supplier_id` int NOT NULL DEFAULT 0,
    `projectId` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_tr_material_type` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `parentid` int NOT NULL DEFAULT 0,
    `tcode` longtext NULL,
    `transdatetime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `projectId` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_tr_materials` (
    `id` int NOT NULL AUTO_INCREMENT,
    `projectId` int NOT NULL DEFAULT 0,
    `typeid` int NOT NULL DEFAULT 0,
    `name` longtext NULL,
    `spec` longtext NULL,
    `pn` longtext NULL,
    `supplier` longtext NULL,
    `manage_mode` longtext NULL,
    `unit` longtext NULL,
    `conv_unit` longtext NULL,
    `conv_proportion` longtext NULL,
    `price` double NOT NULL DEFAULT 0,
    `min_stock` int NOT NULL DEFAULT 0,
    `max_stock` int NOT NULL DEFAULT 0,
    `is_disable` int NOT NULL DEFAULT 0,
    `is_first` int NOT NULL DEFAULT 0,
    `priority` longtext NULL,
    `exp` int NOT NULL DEFAULT 0,
    `desc` longtext NULL,
    `image` longtext NULL,
    `category` int NOT NULL DEFAULT 0,
    `transdatetime` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_tr_product_structure` (
    `id` int NOT NULL AUTO_INCREMENT,
    `parentid` int NOT NULL DEFAULT 0,
    `material_id` int NOT NULL DEFAULT 0,
    `serial_number` longtext NULL,
    `name` longtext NULL,
    `spec` longtext NULL,
    `pn` longtext NULL,
    `material_type_id` int NOT NULL DEFAULT 0,
    `quantity` int NOT NULL DEFAULT 0,
    `unit_id` longtext NULL,
    `desc` longtext NULL,
    `TransDateTime` int NOT NULL DEFAULT 0,
    `projectId` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_user` (
    `id` int NOT NULL AUTO_INCREMENT,
    `userid` longtext NULL,
    `password` longtext NULL,
    `nickname` longtext NULL,
    `face` longtext NULL,
    `sex` int NOT NULL DEFAULT 0,
    `email` longtext NULL,
    `email_status` int NOT NULL DEFAULT 0,
    `mobile` longtext NULL,
    `mobile_status` int NOT NULL DEFAULT 0,
    `jointime` int NOT NULL DEFAULT 0,
    `joinip` longtext NULL,
    `lastlogintime` int NOT NULL DEFAULT 0,
    `type` int NOT NULL DEFAULT 0,
    `zan` int NOT NULL DEFAULT 0,
    `fans` int NOT NULL DEFAULT 0,
    `follow` int NOT NULL DEFAULT 0,
    `score` int NOT NULL DEFAULT 0,
    `balance` float NOT NULL DEFAULT 0,
    `taste` longtext NULL,
    `avoid_certain_food` longtext NULL,
    `message` longtext NULL,
    `power` longtext NULL,
    `realname` longtext NULL,
    `birthday` int NOT NULL DEFAULT 0,
    `graduate` longtext NULL,
    `demo` int NOT NULL DEFAULT 0,
    `roleid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_user_power` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `description` longtext NULL,
    `value` longtext NULL,
    `parent` longtext NULL,
    `parentvalue` longtext NULL,
    `type` int NOT NULL DEFAULT 0,
    `sorting` int NOT NULL DEFAULT 0,
    `hidden` int NOT NULL DEFAULT 0,
    `icon` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_user_role_power` (
    `id` int NOT NULL AUTO_INCREMENT,
    `powerid` int NOT NULL DEFAULT 0,
    `roleid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_user_roles` (
    `id` int NOT NULL AUTO_INCREMENT,
    `name` longtext NULL,
    `description` longtext NULL,
    `type` int NOT NULL DEFAULT 0,
    `userlevel` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_wms_area` (
    `id` int NOT NULL AUTO_INCREMENT,
    `pid` int NOT NULL DEFAULT 0,
    `name` longtext NULL,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;

CREATE TABLE IF NOT EXISTS `evnerix_wms_bussinese_contacts` (
    `id` int NOT NULL AUTO_INCREMENT,
    `areaid` int NOT NULL DEFAULT 0,
    `provinceid` int NOT NULL DEFAULT 0,
    `cityid` int NOT NULL DEFAULT 0,
    `supply_type` int NOT NULL DEFAULT 0,
    `name` longtext NULL,
    `serial_number` longtext NULL,
    `enterprise_name` longtext NULL,
    `address` longtext NULL,
    `linkman` longtext NULL,
    `phone` longtext NULL,
    `mobile` longtext NULL,
    `duns` longtext NULL,
    `fax` longtext NULL,
    `email` longtext NULL,
    `homepage` longtext NULL,
    `description` longtext NULL,
    `creator` int NOT NULL DEFAULT 0,
    `create_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `updator` int NOT NULL DEFAULT 0,
    `update_time` datetime(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    `projectid` int NOT NULL DEFAULT 0,
    `status` int NOT NULL DEFAULT 1,
    PRIMARY KEY (`id`)
) CHARACTER SET=utf8mb4;
