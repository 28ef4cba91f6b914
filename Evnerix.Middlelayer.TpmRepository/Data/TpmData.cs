/*
 * Plain result shapes for TPM queries. Each class only holds public get/set properties, with no
 * behaviour, defaults or validation, so strings left unset stay null and numbers stay 0. Several
 * classes repeat columns of the entity types in TpmEntities under the same names and types, so
 * query results can be projected into them field by field. Times and user references are mostly
 * int, but a few are strings, so check each property's type before mapping.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data.Tpm
{
    /// <summary>
    /// 消息等级与用户组
    /// </summary>
    public class SetLevel
    {
        /// <summary>
        /// level and usergroup_id have the same names and int type as columns of
        /// evnerix_project_repair_report_level and evnerix_project_plan_report_level. title has no
        /// column of that name in either table.
        /// </summary>
        public int id { get; set; }
        public int level { get; set; }
        public string title { get; set; }
        public int usergroup_id { get; set; }
    }

    /// <summary>
    /// 计划及其项目
    /// </summary>
    public class GetListPlanItem
    {
        /// <summary>
        /// Combines the columns of evnerix_project_plan (itemid, machineid, instruction_cycle,
        /// date_rang, starttime, endtime, count, first_instruction_time) with those of
        /// evnerix_project_plan_item (content, the limits, the maintain_ fields and the rest),
        /// keeping each column's type.
        /// </summary>
        public string content { get; set; }
        public int count { get; set; }
        public int create_mid { get; set; }
        public int create_time { get; set; }
        public int date_rang { get; set; }
        public int endtime { get; set; }
        public string failure_mode { get; set; }
        public int faulttype { get; set; }
        /// <summary>
        /// first_instruction_time is a string, while starttime and endtime beside it are ints, as
        /// on evnerix_project_plan.
        /// </summary>
        public string first_instruction_time { get; set; }
        public string hit_item { get; set; }
        public int id { get; set; }
        public int instruction_cycle { get; set; }
        /// <summary>
        /// instruction_mid is a string here, as in evnerix_project_plan, whereas GetAppPlan and
        /// evnerix_project_plan_time hold it as an int.
        /// </summary>
        public string instruction_mid { get; set; }
        public int itemid { get; set; }
        public string lower_limit { get; set; }
        public int machineid { get; set; }
        public string maintain_method { get; set; }
        public string maintain_sparepart { get; set; }
        public string maintain_tool { get; set; }
        public int mode { get; set; }
        public string remark { get; set; }
        public string result_demo_url { get; set; }
        public string severity_level { get; set; }
        public int standard_time { get; set; }
        public int starttime { get; set; }
        public int type { get; set; }
        public int typeid { get; set; }
        public string unit { get; set; }
        public string up_limit { get; set; }
        public int value_type { get; set; }
        public string work_instruction_name { get; set; }
        public string work_instruction_url { get; set; }
    }

    /// <summary>
    /// App端计划项目
    /// </summary>
    public class GetAppPlan
    {
        /// <summary>
        /// Carries the evnerix_project_plan_item columns together with planid, ptimeid,
        /// instruction_time and instruction_mid. The last two are ints, matching
        /// evnerix_project_plan_time.
        /// </summary>
        public int actual_mid { get; set; }
        public string content { get; set; }
        public int create_mid { get; set; }
        public int create_time { get; set; }
        public string failure_mode { get; set; }
        public string hit_item { get; set; }
        public int id { get; set; }
        public int instruction_cycle { get; set; }
        public int instruction_mid { get; set; }
        public int instruction_time { get; set; }
        public string lower_limit { get; set; }
        public int machineid { get; set; }
        public string maintain_method { get; set; }
        public string maintain_sparepart { get; set; }
        public string maintain_tool { get; set; }
        public int mode { get; set; }
        public int planid { get; set; }
        public int ptimeid { get; set; }
        public string remark { get; set; }
        public string result_demo_url { get; set; }
        public string severity_level { get; set; }
        public int standard_time { get; set; }
        public int type { get; set; }
        public int typeid { get; set; }
        public string unit { get; set; }
        public string up_limit { get; set; }
        public int value_type { get; set; }
        public string work_instruction_name { get; set; }
        public string work_instruction_url { get; set; }
    }

    /// <summary>
    /// 计划时间状态
    /// </summary>
    public class GetListPlanStatus
    {
        /// <summary>
        /// id, planid, instruction_time and information match columns of evnerix_project_plan_time.
        /// utime is a string, while the other time here is an int.
        /// </summary>
        public int id { get; set; }
        public int information { get; set; }
        public int instruction_time { get; set; }
        public int itemid { get; set; }
        public int machineid { get; set; }
        public int mid { get; set; }
        public int planid { get; set; }
        public int time_status { get; set; }
        public string utime { get; set; }
    }

    /// <summary>
    /// 维修单及其上报等级
    /// </summary>
    public class LevelByRepair
    {
        /// <summary>
        /// Holds every column of evnerix_project_repair with the same types, including the
        /// inherited id and status, except work_type, which has no property here.
        /// </summary>
        public string add_repairmid { get; set; }
        public int checkmid { get; set; }
        public int checktime { get; set; }
        public int completemid { get; set; }
        public int completetime { get; set; }
        public int createtime { get; set; }
        public string fault_desc_img { get; set; }
        public string fault_description { get; set; }
        public int faultid { get; set; }
        public int id { get; set; }
        public string images { get; set; }
        public string last_repair_record { get; set; }
        public int machineid { get; set; }
        public int mid { get; set; }
        public int offlinestatus { get; set; }
        public int projectid { get; set; }
        public int real_faultid { get; set; }
        public string real_faultid_desc { get; set; }
        public string refuse_recovery_info { get; set; }
        public string refuse_repair_info { get; set; }
        public string remark { get; set; }
        public string repair_process { get; set; }
        public string repair_remark { get; set; }
        public int repairmid { get; set; }
        public int repairtime { get; set; }
        public int report_level { get; set; }
        public int signmid { get; set; }
        public int signtime { get; set; }
        public int sparepartid { get; set; }
        public string sparepartout { get; set; }
        public int status { get; set; }
        public int takemid { get; set; }
        public int taketime { get; set; }
    }

    /// <summary>
    /// 超时计划项目
    /// </summary>
    public class PlanAppItemList
    {
        /// <summary>
        /// instruction_mid is a string here, while information and instruction_time are ints, as on
        /// evnerix_project_plan_time.
        /// </summary>
        public int planid { get; set; }
        public int timeid { get; set; }
        public int machineid { get; set; }
        public string instruction_mid { get; set; }
        public int instruction_time { get; set; }
        public int mode { get; set; }
        public int instruction_cycle { get; set; }
        public int information { get; set; }
    }

    /// <summary>
    /// 指令人当天任务
    /// </summary>
    public class GetListPlanTodayTask
    {
        /// <summary>
        /// instruction_mid is an int here, unlike the string in GetListPlanItem. count is set on
        /// its own and is not derived from planTodayTasks, so the two can differ unless whoever
        /// fills this keeps them in step.
        /// </summary>
        public int instruction_mid { get; set; }
        public int count { get; set; }
        public List<PlanTodayTask> planTodayTasks { get; set; }
    }

    /// <summary>
    /// 当天任务设备
    /// </summary>
    public class PlanTodayTask
    {
        public int machineid { get; set; }
    }

    /// <summary>
    /// 当天盘点任务
    /// </summary>
    public class GetListCheckTodayTask
    {
        /// <summary>
        /// check_code, sectionid and end_time share names and types with evnerix_project_check
        /// columns. end_time is an int, not a date.
        /// </summary>
        public string check_code { get; set; }
        public int mid { get; set; }
        public int end_time { get; set; }
        public int sectionid { get; set; }
    }

    /// <summary>
    /// 盘点任务消息
    /// </summary>
    public class CheckTaskMessage
    {
        /// <summary>
        /// date is a string, so its format is decided by whoever fills this message.
        /// </summary>
        public string title { get; set; }
        public int mid { get; set; }
        public string date { get; set; }
    }
}
