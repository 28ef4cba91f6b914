/*
 * Defines the request bodies for andon exceptions and the reports built on them. These cover a
 * list query, triggering or updating an exception, time slices, abnormal readings, exception
 * definitions, OEE and loss statistics, and plans. They also cover escalation levels and times,
 * messages, approval processes, cooperative repair, plan execution, fault and plan-time analysis,
 * and repair lists and rates. Several classes repeat the same filter fields rather than share a
 * base type, so a field added to one is not added to its siblings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Evnerix.Middlelayer.Repository.Request;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    /// <summary>
    /// Derives from RequestPageBase. starttime and endtime are int values here, unlike the long
    /// start and end in RequestAndonSlice.
    /// </summary>
    public class RequestAndon : RequestPageBase
    {
        /// <summary>
        /// 单独查询某一台设备
        /// </summary>
        public int machine { get; set; }

        /// <summary>
        /// 工段查询
        /// </summary>
        public int section { get; set; }
        /// <summary>
        /// 异常类型
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 异常ID
        /// </summary>
        public int expection { get; set; }

        /// <summary>
        /// 异常开始时间
        /// </summary>
        public int starttime { get; set; }
        /// <summary>
        /// 异常结束时间
        /// </summary>
        public int endtime { get; set; }

        /// <summary>
        /// A list of state values alongside the single status field. The list is null when omitted,
        /// while status reads 0.
        /// </summary>
        public List<int> states { get; set; }

        /// <summary>
        /// 异常ID集合
        /// </summary>
        public List<int> ids { get; set; }

        /// <summary>
        /// 工单号
        /// </summary>
        public string work_order { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string product_code { get; set; }
        
        /// <summary>
        /// Reads 0 when the caller sends no userid.
        /// </summary>
        public int userid { get; set; }
    }

    /// <summary>
    /// start, end and remark carry explicit defaults, so a trigger that omits them still binds with
    /// 0, 0 and an empty remark.
    /// </summary>
    public class RequestAndonTrigger
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int machine { get; set; }
        /// <summary>
        /// 异常ID
        /// </summary>
        public int expection { get; set; }
        /// <summary>
        /// 是否停机
        /// </summary>
        public int is_shutdown { get; set; }
        /// <summary>
        /// 开始时间 非必填
        /// </summary>
        public int start { get; set; } = 0;
        /// <summary>
        /// 结束时间 非必填
        /// </summary>
        public int end { get; set; } = 0;
        /// <summary>
        /// 备注 非必填
        /// </summary>
        public string remark { get; set; } = string.Empty;

        /// <summary>
        /// id has no initializer, so an omitted id reads 0 and cannot be told apart from an
        /// explicit 0.
        /// </summary>
        public int id { get; set; }

        public int status { get; set; }
    }

    /// <summary>
    /// start and end are long, so they can hold values past 2,147,483,647, which the int times of
    /// RequestAndon cannot.
    /// </summary>
    public class RequestAndonSlice
    {
        public int machine { get; set; }
        public long start { get; set; }
        public long end { get; set; }
    }

    /// <summary>
    /// abnormal_time is long like the slice bounds. parameter is free text, while type, rule and
    /// pid are ints that read 0 when absent.
    /// </summary>
    public class RequestAndonAbonrmal
    {
        public int machine { get; set; }
        public long abnormal_time { get; set; }
        public int type { get; set; }
        public string parameter { get; set; }
        public int rule { get; set; }

        public int pid { get; set; }
    }

    /// <summary>
    /// Describes one exception entry by name, process code, level, parent, two user group ids and
    /// an error level; parent is 0 when absent.
    /// </summary>
    public class RequestAndonExpection
    {
        public int id { get; set; }
        public string name { get; set; }
        public string process_code { get; set; }
        public int level { get; set; }
        /// <summary>
        /// 上级
        /// </summary>
        public int parent { get; set; }
        public int usergroup { get; set; }
        public int second_usergroup { get; set; }
        public int errorlevel { get; set; }
    }
    /// <summary>
    /// Carries its own page and pagesize fields instead of deriving from RequestPageBase. Both
    /// fields, and the int toexcel, are 0 when omitted.
    /// </summary>
    public class RequestAndonOee
    {
        public int section { get; set; }
        public int type { get; set; }
        public int start { get; set; }
        public int end { get; set; }
        public int toexcel { get; set; }
        public int page { get; set; }
        public int pagesize { get; set; }
    }

    /// <summary>
    /// Has the same fields as RequestAndonOee plus xtype, with no shared base type between the two.
    /// </summary>
    public class RequestOeeStatistical
    {
        public int section { get; set; }
        public int xtype { get; set; }
        public int type { get; set; }
        public int start { get; set; }
        public int end { get; set; }
        public int toexcel { get; set; }
        public int page { get; set; }
        public int pagesize { get; set; }
    }

    /// <summary>
    /// Adds expections to the RequestOeeStatistical fields. expections is a single string here, not
    /// the List&lt;int&gt; that RequestFaultFrequencyAnalysis uses.
    /// </summary>
    public class RequestOeeLoss
    {
        public int section { get; set; }
        public int xtype { get; set; }
        public int type { get; set; }
        public string expections { get; set; }
        public int start { get; set; }
        public int end { get; set; }
        public int toexcel { get; set; }
        public int page { get; set; }
        public int pagesize { get; set; }
    }

    /// <summary>
    /// line and machine are nullable, so an absent value stays null and is distinguishable from 0.
    /// The span is given both as int start and end and as DateTime dtstart and dtend. A DateTime
    /// that is not sent keeps DateTime.MinValue.
    /// </summary>
    public class RequestAndonPlan
    {
        public int? line { get; set; }
        public string content { get; set; }
        public int start { get; set; }
        public int end { get; set; }
        public DateTime dtstart { get; set; }
        public DateTime dtend { get; set; }
        public int? machine { get; set; }
        public int id { get; set; }
    }
    /// <summary>
    /// Has the same shape as SetTime in RequestTpmRepair.cs: type, start_level, end_level and
    /// space_time, all ints.
    /// </summary>
    public class RequestProcessTime
    {
        public int type { get; set; }

        public int start_level { get; set; }

        public int end_level { get; set; }

        public int space_time { get; set; }
    }

    /// <summary>
    /// Ties one level to a set of user group ids; usergroup is null when omitted.
    /// </summary>
    public class RequestProcessLevel
    {
        public int level { get; set; }

        public IEnumerable<int> usergroup { get; set; }
    }

    /// <summary>
    /// A name filter with its own page and pagesize, which are both 0 when not sent.
    /// </summary>
    public class RequestExpectionTypeData
    {
        public string name { get; set; }
        public int page { get; set; }
        public int pagesize { get; set; }
    }

    public class RequestMsgList
    {
        public int type { get; set; }
    }

    /// <summary>
    /// Carries a repair id and an int status, both 0 when absent.
    /// </summary>
    public class RequestMsgMute
    {
        public int repairid { get; set; }
        public int status { get; set; }
    }

    /// <summary>
    /// Takes a single msgid and an array msgarr. When only one is sent, the other stays 0 or null.
    /// </summary>
    public class RequestReadMsgByID
    {
        public int msgid { get; set; }
        public int[] msgarr { get; set; }
    }

    /// <summary>
    /// Describes an approval process by id, cycle, title, approvers, mail and projectid; no field
    /// carries a validation attribute.
    /// </summary>
    public class RequestApprovalProcess
    {
        public int id { get; set; }
        public int cycle { get; set; }
        public string title { get; set; }
        /// <summary>
        /// 工号（多个以,分割)
        /// </summary>
        public string approval_user { get; set; }
        public string mail { get; set; }
        public int projectid { get; set; }
    }

    /// <summary>
    /// midarr is a List&lt;string&gt; here, whereas RequestAddFeedBack keeps its midarr as one
    /// string.
    /// </summary>
    public class RequestCooperateRepair
    {
        public int repairid { get; set; }
        public List<string> midarr { get; set; }
        public string reason { get; set; }
    }

    /// <summary>
    /// Pairs an int mid with a name.
    /// </summary>
    public class MidModel
    {
        public int mid { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// actual_mid applies to the whole batch. Each ExecutionPlan in planlist carries its own item,
    /// plan and time ids.
    /// </summary>
    public class RequestExecutionPlan
    {
        public int actual_mid { get; set; }
        public List<ExecutionPlan> planlist { get; set; }
    }

    /// <summary>
    /// standard_time and corepairer default to 0 and an empty string, so those two are never null
    /// when omitted. value stays a string, with value_type as an int beside it.
    /// </summary>
    public class ExecutionPlan
    {
        /// <summary>
        /// 计划周期ID
        /// </summary>
        public int itemid { get; set; }
        public string value { get; set; }
        public int value_type { get; set; }
        public int planid { get; set; }
        public int timeid { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public string images { get; set; }
        /// <summary>
        /// 备件领用单ID列表
        /// </summary>
        public string sparepartoutid { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string keep_remark { get; set; }
        /// <summary>
        /// 标准工时minutes
        /// </summary>
        public int standard_time { get; set; } = 0;
        /// <summary>
        /// 协维修工ID
        /// </summary>
        public string corepairer { get; set; } = string.Empty;
        /// <summary>
        /// 平均值
        /// </summary>
        public string hit_type { get; set; }
    }

    /// <summary>
    /// Has the same first three fields as RequestRepairExecution in RequestTpmReport.cs, without
    /// repairid, appraise or is_shutdown.
    /// </summary>
    public class RequestExecutionRepair
    {
        public int repairstatus { get; set; }
        public int checkstatus { get; set; }
        public string reason { get; set; }
    }

    /// <summary>
    /// The time bounds, offlinestatus, x_type and x_id are strings, while fault_type, fault_id and
    /// sectionId are ints. machineidarr and expections are null when omitted.
    /// </summary>
    public class RequestFaultFrequencyAnalysis
    {
        public string starttime { get; set; }
        public string endtime { get; set; }
        public int level_id { get; set; }
        public string offlinestatus { get; set; }
        public string onetype { get; set; }

        public string x_type { get; set; }

        public string x_id { get; set; }
        public IEnumerable<int> machineidarr { get; set; }
        public string machinetype { get; set; }
        public int fault_type { get; set; }

        public int fault_id { get; set; }

        public int sectionId { get; set; }

        public List<int> expections { get; set; }
    }

    /// <summary>
    /// sectionid (string) and sectionId (int) are separate properties that differ only in letter
    /// case.
    /// </summary>
    public class RequestPlanTimeAnalysis
    {
        public string starttime { get; set; }
        public string endtime { get; set; }
        public string Xtype { get; set; }

        public string x_id { get; set; }

        public string sectionid { get; set; }
        public int sectionId { get; set; }
        public string mode { get; set; }
    }

    /// <summary>
    /// Carries a repair id and a type int, both 0 when absent.
    /// </summary>
    public class RequestGetAppSparepart
    {
        public int repairid { get; set; }
        public int type { get; set; }
    }

    /// <summary>
    /// dateTime is a string, and the int type pairs with a string typeValue. toexcel and isbottle
    /// are ints that read 0 when omitted.
    /// </summary>
    public class RequestGetErrorSummary
    {
        public string dateTime { get; set; }
        public int type { get; set; }
        public string typeValue { get; set; }
        public int sectionId { get; set; }
        public int expection { get; set; }
        public int toexcel { get; set; }
        public int isbottle { get; set; }
    }

    /// <summary>
    /// ptimeid is a string array, while ReuqestDeletePlanTimes below takes planid as an int array.
    /// </summary>
    public class RequestlistthirdPlanItem
    {
        public string instruction_mid { get; set; }
        public string instruction_time { get; set; }

        public string[] ptimeid { get; set; }
    }
    public class ReuqestDeletePlanTimes
    {
        public int[] planid { get; set; }
    }

    /// <summary>
    /// page and pagesize default to 1 and 10, so a request that omits them still asks for the first
    /// page of ten. person and persons coexist as a single int and a list.
    /// </summary>
    public class listthirdPlanItem
    {
        public int value_type { get; set; }
        public int mode { get; set; }

        public int severity_level { get; set; }

        public int department { get; set; }

        public string stime { get; set; }
        public string etime { get; set; }

        public int instruction_cycle { get; set; }
        public int gt { get; set; }
        public int compare { get; set; }

        public int person { get; set; }
        public List<int> persons { get; set; }

        public string unit { get; set; }

        public string date_rang { get; set; }

        public int[] machineidarr { get; set; }
        public string timenum { get; set; }

        public string instruction_time { get; set; }
        public string instruction_mid { get; set; }
        public int page { get; set; } = 1;
        public int pagesize { get; set; } = 10;

    }
    /// <summary>
    /// Most filters are strings, ids and status included. andonType, repairmid and workordertype
    /// default explicitly to 0, while page and pagesize have no initializer and also read 0 when
    /// omitted.
    /// </summary>
    public class RequestGetRepairList
    {
        public string section_id { get; set; }
        public int page { get; set; }
        public int pagesize { get; set; }
        public string startTime { get; set; }
        public string endtime { get; set; }
        public string repairname { get; set; }
        public string type_id { get; set; }
        public string concrete_id { get; set; }
        public string faulttype_id { get; set; }
        public string fault_id { get; set; }
        public string status { get; set; }
        public string compare { get; set; }
        public string compare_time { get; set; }
        public string repairid { get; set; }
        public int andonType { get; set; } = 0;
        /// <summary>
        /// 用户ID
        /// </summary>
        public int repairmid { get; set; } = 0;
        public int workordertype { get; set; } = 0;
        public string cost { get; set; }
    }

    /// <summary>
    /// All six fields are strings, so ids and dates arrive unparsed.
    /// </summary>
    public class RequestGetRepairPassRate
    {
        public string starttime { get; set; }
        public string endtime { get; set; }
        public string user_id { get; set; }
        public string usergroup_id { get; set; }
        public string section_id { get; set; }
        public string department { get; set; }
    }

    /// <summary>
    /// Every field is a string, level_id included, unlike the int level_id of
    /// RequestFaultFrequencyAnalysis.
    /// </summary>
    public class RequestGetRepairPersonTime
    {
        public string level_id { get; set; }
        public string type_id { get; set; }
        public string concrete_id { get; set; }
        public string faulttype_id { get; set; }
        public string fault_id { get; set; }
        public string starttime { get; set; }
        public string endtime { get; set; }

        public string offlinestatus { get; set; }
    }

    /// <summary>
    /// A bare list of ids that is null when omitted.
    /// </summary>
    public class RequestIdsArry
    {
        public List<int> ids { get; set; }
    }

    /// <summary>
    /// machineID is a string, while state is an int.
    /// </summary>
    public class RequestListByMachineId
    {
        public string machineID { get; set; }
        public int state { get; set; }
    }

    /// <summary>
    /// Carries a repair id with a free-text remark.
    /// </summary>
    public class RequestDataByRepairId
    {
        public int repairid { get; set; }

        public string remark { get; set; }
    }

    /// <summary>
    /// Carries a single int status, 0 when absent.
    /// </summary>
    public class RequestDataByStatus
    {
        public int status { get; set; }
    }

    /// <summary>
    /// machineID is a string, and DateType is an int that reads 0 when not sent.
    /// </summary>
    public class RequestListByMachineIdDateType
    {
        public string machineID { get; set; }

        public int DateType { get; set; }
    }
}
