/*
 * Entity classes for the TPM tables: repairs and their escalation settings, faults, spare parts
 * with orders and audits, maintenance plans with time slots, items and push settings, inventory
 * checks, andon processes, exception types and alerts, and outsourced maintenance. Every class
 * derives from TpmEntityBase, so each row has the integer key id and a status that the constructor
 * sets to 1; GetData keeps only rows whose status is not 0. No class declares navigation
 * properties, so links such as parentid or planid are plain ints resolved by separate queries.
 * String properties start as string.Empty, so a new entity holds empty text rather than null until
 * set.
 */
using System;
using Evnerix.Middlelayer.Common.ModuleEnum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evnerix.Middlelayer.TpmRepository.Entities
{
    /// <summary>
    /// Each repair stage (take, sign, repair, complete, check) is stored as a pair of int columns
    /// named with a mid and a time suffix.
    /// </summary>
    public class evnerix_project_repair : TpmEntityBase
    {
        public int projectid { get; set; }
        public int machineid { get; set; }
        public int mid { get; set; }
        public int faultid { get; set; }
        public int report_level { get; set; }
        public int work_type { get; set; }
        public int createtime { get; set; }
        public int takemid { get; set; }
        public int taketime { get; set; }
        public int signmid { get; set; }
        public int signtime { get; set; }
        public int repairmid { get; set; }
        public int repairtime { get; set; }
        public int completemid { get; set; }
        public int completetime { get; set; }
        public int checkmid { get; set; }
        public int checktime { get; set; }
        public string remark { get; set; } = string.Empty;
        public string images { get; set; } = string.Empty;
        public string refuse_recovery_info { get; set; } = string.Empty;
        public string refuse_repair_info { get; set; } = string.Empty;
        public string fault_description { get; set; } = string.Empty;
        public string fault_desc_img { get; set; } = string.Empty;
        public int real_faultid { get; set; }
        public string real_faultid_desc { get; set; } = string.Empty;
        public string last_repair_record { get; set; } = string.Empty;
        public string repair_process { get; set; } = string.Empty;
        public string repair_remark { get; set; } = string.Empty;
        /// <summary>
        /// add_repairmid is a string, unlike the int repairmid above it.
        /// </summary>
        public string add_repairmid { get; set; } = string.Empty;
        public int sparepartid { get; set; }
        public string sparepartout { get; set; } = string.Empty;
        public int offlinestatus { get; set; }
    }
    /// <summary>
    /// Escalation settings keyed by projectid and machinelevel. start_level, space_time and type
    /// are plain ints.
    /// </summary>
    public class evnerix_project_repair_report : TpmEntityBase
    {
        public int projectid { get; set; }
        public int machinelevel { get; set; }
        public int type { get; set; }
        public int start_level { get; set; }
        public int space_time { get; set; }
    }
    public class evnerix_project_repair_report_level : TpmEntityBase
    {
        public int level { get; set; }
        public int machinelevel { get; set; }
        /// <summary>
        /// The project column is spelled project_id here, while evnerix_project_repair_report and
        /// most other tables use projectid. A query that joins the two must use both spellings.
        /// </summary>
        public int project_id { get; set; }
        public int usergroup_id { get; set; }
    }
    /// <summary>
    /// parentid and typeid are plain ints with no navigation property, so building a fault tree or
    /// finding a fault's type takes separate queries.
    /// </summary>
    public class evnerix_project_machine_fault : TpmEntityBase
    {
        public int projectid { get; set; }
        public int typeid { get; set; }
        public int parentid { get; set; }
        public string title { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        public int fault_type { get; set; }
        public int create_mid { get; set; }
        public string create_ip { get; set; } = string.Empty;
    }
    /// <summary>
    /// Spare-part master row. sku, max_sku, mini_sku and sku_limit are ints, while price and
    /// repair_upperlimit are doubles.
    /// </summary>
    public class evnerix_project_sparepart : TpmEntityBase
    {
        public int projectid { get; set; }
        public string code { get; set; } = string.Empty;
        public string title { get; set; } = string.Empty;
        public string brand { get; set; } = string.Empty;
        public string supplier { get; set; } = string.Empty;
        public string material { get; set; } = string.Empty;
        public string param { get; set; } = string.Empty;
        public string unit { get; set; } = string.Empty;
        public string warehouse { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        public string remark { get; set; } = string.Empty;
        public int typeid { get; set; }
        public int sku { get; set; }
        public int max_sku { get; set; }
        public int mini_sku { get; set; }
        public int sku_limit { get; set; }
        public double price { get; set; }
        public int delivery_time { get; set; }
        public int purchase_status { get; set; }
        public int is_standard { get; set; }
        public int is_substitute { get; set; }
        public int is_common { get; set; }
        public int time { get; set; }
        public int order_time { get; set; }
        public int create_mid { get; set; }
        public string create_ip { get; set; } = string.Empty;
        /// <summary>
        /// sku_report_mid is a string, whereas create_mid and approvaluser_mid are ints.
        /// </summary>
        public string sku_report_mid { get; set; } = string.Empty;
        public double repair_upperlimit { get; set; }
        public int approvaluser_mid { get; set; }
    }
    public class evnerix_project_sparepart_type : TpmEntityBase
    {
        public int projectid { get; set; }
        public int parentid { get; set; }
        public string title { get; set; } = string.Empty;
        /// <summary>
        /// userId is the only camelCase property among these snake_case entities, so queries must
        /// use it as written.
        /// </summary>
        public int userId { get; set; }
    }
    /// <summary>
    /// Has no columns of its own, only the inherited id and status.
    /// </summary>
    public class evnerix_project_sparepart_machine : TpmEntityBase
    {
    }
    /// <summary>
    /// instruction_mid is a string here, while evnerix_project_plan_time keeps instruction_mid as
    /// an int. first_instruction_time is also a string, beside the int starttime and endtime.
    /// </summary>
    public class evnerix_project_plan : TpmEntityBase
    {
        public int projectid { get; set; }
        public int machineid { get; set; }
        public int itemid { get; set; }
        public int instruction_cycle { get; set; }
        public string instruction_mid { get; set; } = string.Empty;
        public int date_rang { get; set; }
        public int starttime { get; set; }
        public int endtime { get; set; }
        public int count { get; set; }
        public string first_instruction_time { get; set; } = string.Empty;
    }
    /// <summary>
    /// instruction_time and original_instruction_time are separate int columns, and planid is a
    /// plain int reference.
    /// </summary>
    public class evnerix_project_plan_time : TpmEntityBase
    {
        public int projectid { get; set; }
        public int planid { get; set; }
        public int instruction_time { get; set; }
        public int instruction_mid { get; set; }
        public int information { get; set; }
        public int original_instruction_time { get; set; }
    }
    /// <summary>
    /// GetListPlanItem and GetAppPlan repeat these columns. up_limit and lower_limit are strings,
    /// so comparing a measured value against them requires parsing first.
    /// </summary>
    public class evnerix_project_plan_item : TpmEntityBase
    {
        public int projectid { get; set; }
        public int type { get; set; }
        public int typeid { get; set; }
        public int machineid { get; set; }
        public string content { get; set; } = string.Empty;
        public int value_type { get; set; }
        public int mode { get; set; }
        public string unit { get; set; } = string.Empty;
        public string up_limit { get; set; } = string.Empty;
        public string lower_limit { get; set; } = string.Empty;
        public string severity_level { get; set; } = string.Empty;
        public string failure_mode { get; set; } = string.Empty;
        public string work_instruction_url { get; set; } = string.Empty;
        public string result_demo_url { get; set; } = string.Empty;
        public string work_instruction_name { get; set; } = string.Empty;
        public int standard_time { get; set; }
        public int instruction_cycle { get; set; }
        public int create_mid { get; set; }
        public int create_time { get; set; }
        public string remark { get; set; } = string.Empty;
        public string maintain_sparepart { get; set; } = string.Empty;
        public string maintain_tool { get; set; } = string.Empty;
        public string maintain_method { get; set; } = string.Empty;
        public string hit_item { get; set; } = string.Empty;
        public int faulttype { get; set; }
    }
    /// <summary>
    /// duty_mid, create_mid and update_mid are separate int columns. last_machine_status and
    /// this_machine_status are ints as well.
    /// </summary>
    public class evnerix_project_check : TpmEntityBase
    {
        public int projectid { get; set; }
        public string check_code { get; set; } = string.Empty;
        public int duty_mid { get; set; }
        public int sectionid { get; set; }
        public int create_time { get; set; }
        public int end_time { get; set; }
        public int machineid { get; set; }
        public int check_time { get; set; }
        public int last_machine_status { get; set; }
        public int this_machine_status { get; set; }
        public int create_mid { get; set; }
        public string description { get; set; } = string.Empty;
        public string pic { get; set; } = string.Empty;
        public string remark { get; set; } = string.Empty;
        public int update_mid { get; set; }
    }
    /// <summary>
    /// mode, type, start_level, end_level and space_time are ints, and process_code is a string
    /// column.
    /// </summary>
    public class evnerix_project_plan_report : TpmEntityBase
    {
        public int projectid { get; set; }
        public int mode { get; set; }
        public int type { get; set; }
        public int start_level { get; set; }
        public int space_time { get; set; }
        public string process_code { get; set; } = string.Empty;
        public int end_level { get; set; }
    }
    /// <summary>
    /// Like evnerix_project_repair_report_level, this table spells the project column project_id.
    /// It adds mode and process_code.
    /// </summary>
    public class evnerix_project_plan_report_level : TpmEntityBase
    {
        public int project_id { get; set; }
        public int level { get; set; }
        public int mode { get; set; }
        public int usergroup_id { get; set; }
        public string process_code { get; set; } = string.Empty;
    }
    public class evnerix_project_repair_add_user : TpmEntityBase
    {
        public int repairid { get; set; }
        public int mid { get; set; }
    }
    public class evnerix_project_repair_list : TpmEntityBase
    {
        public int repairid { get; set; }
        public int projectid { get; set; }
        public int mid { get; set; }
        public string title { get; set; } = string.Empty;
        public string content { get; set; } = string.Empty;
        /// <summary>
        /// The time column is spelled creattime, so queries must use that exact name.
        /// </summary>
        public int creattime { get; set; }
    }
    public class evnerix_project_repair_cooperate_reason : TpmEntityBase
    {
        public int language { get; set; }
        public int projectid { get; set; }
        public string reason { get; set; } = string.Empty;
    }
    /// <summary>
    /// createtime is a long here, unlike the int createtime in evnerix_project_repair. GetData
    /// compares code with evnerix_andon_expection_type.process_code to find a process name.
    /// </summary>
    public class evnerix_andon_process : TpmEntityBase
    {
        public int projectid { get; set; }
        public string name { get; set; } = string.Empty;
        public int creator { get; set; }
        public long createtime { get; set; }
        public string code { get; set; } = string.Empty;
        public string remark { get; set; } = string.Empty;
        public int repeattime { get; set; }
        public string node { get; set; } = string.Empty;
    }
    /// <summary>
    /// GetData reads parent and level to build the first, second and third names. It looks up
    /// usergroup and second_usergroup by id in evnerix_project_usergroup.
    /// </summary>
    public class evnerix_andon_expection_type : TpmEntityBase
    {
        public int errorlevel { get; set; }
        public int is_caloee { get; set; }
        public int is_passprocess { get; set; }
        public int level { get; set; }
        public string name { get; set; } = string.Empty;
        public int parent { get; set; }
        public string process_code { get; set; } = string.Empty;
        public int projectid { get; set; }
        public int second_usergroup { get; set; }
        public int usergroup { get; set; }
    }
    /// <summary>
    /// The level column is spelled cruent_level. expection_type, machine and station are int
    /// references, and all the times here are ints.
    /// </summary>
    public class evnerix_andon_info : TpmEntityBase
    {
        public int projectid { get; set; }
        public int machine { get; set; }
        public int station { get; set; }
        public int expection_type { get; set; }
        public int cruent_level { get; set; }
        public int creator { get; set; }
        public int handler { get; set; }
        public int create_time { get; set; }
        public int handle_time { get; set; }
        public int complete_time { get; set; }
        public int approve_time { get; set; }
        public int abnormal_time { get; set; }
        public string process_code { get; set; } = string.Empty;
        public string product_code { get; set; } = string.Empty;
        public string work_order { get; set; } = string.Empty;
        public string remark { get; set; } = string.Empty;
        public int is_shutdown { get; set; }
    }
    public class evnerix_andon_info_detail : TpmEntityBase
    {
        public int andon_id { get; set; }
        public int createtime { get; set; }
        public int level { get; set; }
        public int projectid { get; set; }
        public string remark { get; set; } = string.Empty;
        /// <summary>
        /// user is a string, not an int like creator in evnerix_andon_info.
        /// </summary>
        public string user { get; set; } = string.Empty;
    }
    /// <summary>
    /// Has no columns of its own, only the inherited id and status.
    /// </summary>
    public class evnerix_project_production_time : TpmEntityBase
    {
    }
    public class evnerix_project_procurement_process : TpmEntityBase
    {
        public int projectid { get; set; }
        public int cycle { get; set; }
    }
    /// <summary>
    /// cost is decimal and edit_time is long, unlike the int times in most of these tables.
    /// </summary>
    public class evnerix_project_sparepart_order : TpmEntityBase
    {
        public string approve_node { get; set; } = string.Empty;
        public int approve_status { get; set; }
        public decimal cost { get; set; }
        public long edit_time { get; set; }
        public int mid { get; set; }
        public string order_code { get; set; } = string.Empty;
        public int order_status { get; set; }
        public int order_type { get; set; }
        public int projectid { get; set; }
    }
    public class evnerix_project_sparepart_order_detail : TpmEntityBase
    {
        public int count { get; set; }
        public int projectid { get; set; }
        public string sparepart_code { get; set; } = string.Empty;
    }
    /// <summary>
    /// create_time is a DateTime here, not an int, and category is enum-typed rather than a plain
    /// int.
    /// </summary>
    public class evnerix_project_sparepart_audit : TpmEntityBase
    {
        public int approval_status { get; set; }
        public SparepartAuditCategory category { get; set; }
        public DateTime create_time { get; set; }
        public int creator_mid { get; set; }
        public int mode { get; set; }
        public int project_id { get; set; }
        public int repair_id { get; set; }
    }
    public class evnerix_project_sparepart_audit_detail : TpmEntityBase
    {
        public int apply_count { get; set; }
        public int audit_id { get; set; }
        public string qrcode { get; set; } = string.Empty;
        public int repair_status { get; set; }
        public int replace_category { get; set; }
        public int sparepart_id { get; set; }
        /// <summary>
        /// update_time is a DateTime, while updator_mid and the other references are ints.
        /// </summary>
        public DateTime update_time { get; set; }
        public int updator_mid { get; set; }
    }
    public class evnerix_andon_station_config : TpmEntityBase
    {
        public int default_error_id { get; set; }
        public int project_id { get; set; }
        public int station_type { get; set; }
        public int machine_id { get; set; }
        public int section_id { get; set; }
        /// <summary>
        /// qualified_time, selfdeal_time and kicktank_time are doubles, while change_cycle is an
        /// int.
        /// </summary>
        public double qualified_time { get; set; }
        public double selfdeal_time { get; set; }
        public double kicktank_time { get; set; }
        public int change_cycle { get; set; }
        public int creator_mid { get; set; }
    }
    public class evnerix_project_sparepart_code : TpmEntityBase
    {
        public int repair_count { get; set; }
        public string sparepart_code { get; set; } = string.Empty;
        public int sparepart_id { get; set; }
    }
    /// <summary>
    /// Has no columns of its own, only the inherited id and status.
    /// </summary>
    public class evnerix_project_repair_edit_record : TpmEntityBase
    {
    }
    /// <summary>
    /// Has no columns of its own, only the inherited id and status.
    /// </summary>
    public class evnerix_project_plan_report_tolerance : TpmEntityBase
    {
    }
    public class evnerix_project_sparepart_order_approval : TpmEntityBase
    {
        /// <summary>
        /// approval_time is a DateTime rather than an int.
        /// </summary>
        public DateTime approval_time { get; set; }
        public int order_id { get; set; }
    }
    public class evnerix_andon_plan : TpmEntityBase
    {
        public string content { get; set; } = string.Empty;
        public int end { get; set; }
        public int expectionid { get; set; }
        public int machine { get; set; }
        public int projectid { get; set; }
        public int start { get; set; }
    }
    /// <summary>
    /// ratetype is typed as RateTypeEnum, whose only member 时效 has the value 1. starttime and
    /// endtime are DateTime.
    /// </summary>
    public class evnerix_project_auto_calculation_data_ttlEx : TpmEntityBase
    {
        public DateTime endtime { get; set; }
        public RateTypeEnum ratetype { get; set; }
        public int section { get; set; }
        public DateTime starttime { get; set; }
    }
    /// <summary>
    /// The Table attribute fixes the mapped table name, so it does not depend on this PascalCase
    /// class name.
    /// </summary>
    [Table("evnerix_project_outsourced_maintenance")]
    public class ProjectOutsourcedMaintenanceEntity : TpmEntityBase
    {
        /// <summary>
        /// EditTime is a long, CreateTime a DateTime and RepairTime an int, so each time column
        /// needs its own conversion.
        /// </summary>
        public long EditTime { get; set; }
        public int MachineId { get; set; }
        public int ProcessId { get; set; }
        public int ProjectId { get; set; }
        public int RepairTime { get; set; }
        public int State { get; set; }
        public int Creator { get; set; }
        public int Editor { get; set; }
        public DateTime CreateTime { get; set; }
        public string OrderNo { get; set; } = string.Empty;
        public int Section { get; set; }
        public string Supplier { get; set; } = string.Empty;
        public double Price { get; set; }
        public int CurrentLevel { get; set; }
    }
}
