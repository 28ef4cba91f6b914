/*
 * Response shapes for andon and OEE queries. They cover per-machine call lists, line and machine
 * state displays, the ResponseAndonExpection category tree, OEE records and statistics, production
 * plans, and alarm process definitions with their timing and levels. They also include time slices
 * carrying a status, percentage and colour. The types hold data only; whatever fills them sets
 * every value. A few constructors and initializers pre-create lists or empty strings so callers
 * see an empty collection or "" instead of null. Every other list and string starts null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// 查询结果
    /// </summary>
    public class ResponseAndonInfoByMachine
    {
        /// <summary>
        /// 安灯呼叫次数
        /// </summary>
        public int andon_count { get; set; }
        /// <summary>
        /// 历时时间
        /// </summary>
        public string cost_time { get; set; }
        /// <summary>
        /// 安灯信息
        /// </summary>
        public List<ResponseAndon> data { get; set; }

    }
    /// <summary>
    /// 安灯状态显示
    /// </summary>
    public class ResponseAndonStateData
    {
        /// <summary>
        /// The null test always passes here, because machine has no initializer. Every new instance
        /// therefore starts with an empty list that callers can add to directly, though a later set
        /// can still replace it with null.
        /// </summary>
        public ResponseAndonStateData()
        {
            if (machine == null)
            {
                machine = new List<ResponseAndonState>();
            }
        }
        public string line { get; set; }
        public List<ResponseAndonState> machine { get; set; }
    }

    /// <summary>
    /// 分类信息
    /// </summary>
    public class ResponseAndonExpection
    {
        /// <summary>
        /// Same pattern as ResponseAndonStateData: children is always an empty list after
        /// construction, so a leaf node carries an empty list rather than null.
        /// </summary>
        public ResponseAndonExpection()
        {
            if (children == null)
            {
                children = new List<ResponseAndonExpection>();
            }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 级别
        /// </summary>
        public int level { get; set; }
        /// <summary>
        /// 主键id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// parent
        /// </summary>
        public int parent { get; set; }
        /// <summary> 
        /// first
        /// </summary>
        public string first { get; set; }
        /// <summary>
        /// second
        /// </summary>
        public string second { get; set; }
        /// <summary>
        /// 三级分类
        /// </summary>
        public string third { get; set; }

        /// <summary>
        /// 流程代码
        /// </summary>
        public string process_code { get; set; }

        /// <summary>
        /// 流程名称
        /// </summary>
        public string process_name { get; set; }

        /// <summary>
        /// 用户组
        /// </summary>
        public int usergroup { get; set; }

        public string usergroup_name { get; set; }


        /// <summary>
        /// The only member here with a non-default starting value, so nodes start expanded unless a
        /// caller sets this to false.
        /// </summary>
        public bool expand { get; set; } = true;
        /// <summary>
        /// Nested nodes use the same type, so the tree can be any depth. Nothing here checks that a
        /// child's parent or level agrees with the node holding it.
        /// </summary>
        public List<ResponseAndonExpection> children { get; set; }
        public string label { get; set; }
        public int value { get; set; }

        public int second_usergroup { get; set; }

        public string secondusergroup_name { get; set; }



        public int errorlevel { get; set; }
        public string errorlevelname { get; set; }

        public int is_caloee { get; set; }

        public int is_passprocess { get; set; }
    }
    /// <summary>
    /// Oee数据
    /// </summary>
    public class ResponseAndonOee
    {

        /// <summary>
        /// 主键ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 产线ID
        /// </summary>
        public int sectionID { get; set; }
        public string sectionName { get; set; }

        /// <summary>
        /// 机台id
        /// </summary>
        public int machineID { get; set; }

        /// <summary>
        /// The @ only lets the contextual keyword be written as an identifier. The property's name
        /// is yield, which is what reflection and serializers see.
        /// </summary>
        public int @yield { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string productName { get; set; }
        public DateTime dataTime { get; set; }
        public int hour { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int status { get; set; }

        /// <summary>
        /// cycletime
        /// </summary>
        public double cycletime { get; set; }

        /// <summary>
        /// 时间差
        /// </summary>
        public double subtraction { get; set; }

        /// <summary>
        /// startTime and endTime sit beside their string forms, str_startTime and str_endTime.
        /// Nothing here keeps the two forms in step, so each must be filled separately.
        /// </summary>
        public DateTime startTime { get; set; }

        public DateTime endTime { get; set; }

        public string str_startTime { get; set; }

        public string str_endTime { get; set; }

        public int type { get; set; }

        public int expectionid { get; set; }

        public string type_name { get; set; }

        /// <summary>
        /// Defaulted to empty strings, as are usergroup_name and editor_name, so unset values
        /// appear as "" rather than null.
        /// </summary>
        public string expection2 { get; set; } = "";
        public string expection3 { get; set; } = "";

        public string usergroup_name { get; set; } = "";

        public string workOrderId { get; set; }

        public int editor { get; set; }

        /// <summary>
        /// An int, while rel_edit_time beside it is a string; the two are independent properties.
        /// </summary>
        public int edit_time { get; set; }

        public string editor_name { get; set; } = "";

        public string rel_edit_time { get; set; }
    }
    /// <summary>
    /// oee量化统计
    /// </summary>
    public class ResponseOeeStatistical
    {
        /// <summary>
        /// data starts as an empty list, but y and x have no initializer and stay null until
        /// assigned. Nothing here ties the lengths of y and x together.
        /// </summary>
        public List<ResponseOeeStatisticalTable> data { get; set; } = new List<ResponseOeeStatisticalTable>();
        

    public  List<double> y { get; set; }

        public  List<string> x { get; set; }

    }

    public class ResponseOeeStatisticalTable
    {
        public string name { get; set; }

        public double rate { get; set; }
    }
    /// <summary>
    /// oee生产计划
    /// </summary>
    public class ResponseAndonPlan
    {

        /// <summary>
        /// 主键ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 线体
        /// </summary>
        public int? line { get; set; }
        public string line_name { get; set; }
        /// <summary>
        /// 计划单名称
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 开始时间戳
        /// </summary>
        public int start { get; set; }
        /// <summary>
        /// 结束时间戳
        /// </summary>
        public int end { get; set; }

        /// <summary>
        /// dtstart and dtend are strings kept beside the int start and end, and each pair is set
        /// independently.
        /// </summary>
        public string dtstart { get; set; }

        public string dtend { get; set; }

        /// <summary>
        /// 停机时间
        /// </summary>
        public double resttime { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public int? creator { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string creator_name { get; set; }
        /// <summary>
        /// 项目id
        /// </summary>
        public int? projectid { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public long? createtime { get; set; }

        /// <summary>
        /// Nullable like line, creator, projectid, createtime and machine, so a missing value stays
        /// null instead of becoming 0.
        /// </summary>
        public int? expectionid { get; set; }
        /// <summary>
        /// 机台
        /// </summary>
        public int? machine { get; set; }

        public string machine_name { get; set; }

    }

    /// <summary>
    /// AndonPlanForLine
    /// </summary>
    public class ResponseLineForAndonPlan
    {
        public int machineid { get; set; }
        public int lineid { get; set; }
        public int stationid { get; set; }
        public string title { get; set; }
    }
    public class ResponseAndonProcess
    {
        /// <summary>
        /// Each null test always passes here, since none of ProcessTime, ProcessLevel or Time has
        /// an initializer. All three start as empty lists.
        /// </summary>
        public ResponseAndonProcess()
        {
            if (ProcessTime == null)
            {
                ProcessTime = new List<ResponseProcessTime>();
            }
            if (ProcessLevel == null)
            {
                ProcessLevel = new List<ResponseProcessLevel>();
            }
            if (Time == null)
            {
                Time = new List<string>();
            }
        }
        /// <summary>
        ///名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public int creator { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string creator_name { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public long createtime { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 重复告警时间
        /// </summary>
        public int repeattime { get; set; }
        /// <summary>
        /// 节点
        /// </summary>
        public string node { get; set; }
        /// <summary>
        /// 计时方式
        /// </summary>
        public List<ResponseProcessTime> ProcessTime { get; set; }

        /// <summary>
        /// A separate list of strings beside ProcessTime; nothing here keeps their counts matched.
        /// </summary>
        public List<string> Time { get; set; }
        /// <summary>
        /// 告警方式
        /// </summary>
        public List<ResponseProcessLevel> ProcessLevel { get; set; }
    }

    public class ResponseProcessTime
    {
        public int type { get; set; }
        public int start_level { get; set; }
        public int end_level { get; set; }
        public int space_time { get; set; }
    }

    public class ResponseProcessLevel
    {
        /// <summary>
        /// Neither list has an initializer, so both start null, and nothing here keeps them the
        /// same length.
        /// </summary>
        public List<string> groupname { get; set; }
        public List<int> usergroup { get; set; }

        public int level { get; set; }

    }

    public class ResponseAndonSlice
    {
        /// <summary>
        /// Each slice carries its span twice, as long start and end and as DateTime starttime and
        /// endtime. The two forms are filled separately.
        /// </summary>
        public long start { get; set; }

        public long end { get; set; }

        public DateTime starttime { get; set; }

        public DateTime endtime { get; set; }

        public int status { get; set; }

        public double percentage { get; set; }

        public string color { get; set; }

        public double cycletime { get; set; }
    }

    public class ResponseTop10Andon
    {
        /// <summary>
        /// Long here, while ResponseAndonPlan uses int for its start and end.
        /// </summary>
        public long start { get; set; }

        public long end { get; set; }

        public int expection_type { get; set; }

        public int section { get; set; }

        public string work_order { get; set; }
    }
}
