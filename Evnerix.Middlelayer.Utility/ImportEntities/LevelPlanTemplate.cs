using System.Collections.Generic;
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Maintenance plan row read by position: the level titles fill sections, then one column per
    /// property below in this order. date_rang 2 takes instruction_time as "start/end", 3 as a
    /// count; name lists the responsible users split by commas.
    /// </summary>
    public class LevelPlanTemplate : ImportBase
    {
        [ExcelColumn("产线结构")]
        public List<string> sections { get; set; }

        [ExcelColumn("设备名称")]
        public string machine { get; set; }

        [ExcelColumn("巡检内容")]
        public string content { get; set; }

        [ExcelColumn("巡检方式")]
        public int mode { get; set; }

        [ExcelColumn("结果类型")]
        public int value_type { get; set; }

        [ExcelColumn("上限值")]
        public string up_limit { get; set; }

        [ExcelColumn("下限值")]
        public string lower_limit { get; set; }

        [ExcelColumn("单位")]
        public string unit { get; set; }

        [ExcelColumn("严重等级")]
        public string severity_level { get; set; }

        [ExcelColumn("失效模式")]
        public string failure_mode { get; set; }

        [ExcelColumn("标准工时")]
        public int standard_time { get; set; }

        [ExcelColumn("巡检周期")]
        public int instruction_cycle { get; set; }

        [ExcelColumn("时间范围")]
        public int date_rang { get; set; }

        [ExcelColumn("巡检时间")]
        public string instruction_time { get; set; }

        [ExcelColumn("首次巡检时间")]
        public string first_instruction_time { get; set; }

        [ExcelColumn("负责人")]
        public string name { get; set; }

        [ExcelColumn("备注")]
        public string remark { get; set; }
    }

    /// <summary>
    /// SKF maintenance plan template, read by header: the machine is given by its id and the
    /// fault mode by a fault title of the project.
    /// </summary>
    public class LevelPlanTemplateSkf : ImportBase
    {
        [ExcelColumn("设备ID")]
        public int machine { get; set; }

        [ExcelColumn("巡检内容")]
        public string content { get; set; }

        [ExcelColumn("巡检方式")]
        public int mode { get; set; }

        [ExcelColumn("结果类型")]
        public int value_type { get; set; }

        [ExcelColumn("上限值")]
        public string up_limit { get; set; }

        [ExcelColumn("下限值")]
        public string lower_limit { get; set; }

        [ExcelColumn("单位")]
        public string unit { get; set; }

        [ExcelColumn("严重等级")]
        public string severity_level { get; set; }

        [ExcelColumn("失效模式")]
        public string faultmode { get; set; }

        [ExcelColumn("标准工时")]
        public int standard_time { get; set; }

        [ExcelColumn("巡检周期")]
        public int instruction_cycle { get; set; }

        [ExcelColumn("时间范围")]
        public int date_rang { get; set; }

        [ExcelColumn("巡检时间")]
        public string instruction_time { get; set; }

        [ExcelColumn("首次巡检时间")]
        public string first_instruction_time { get; set; }

        [ExcelColumn("负责人")]
        public string name { get; set; }

        [ExcelColumn("保养备件")]
        public string maintain_sparepart { get; set; }

        [ExcelColumn("保养工具")]
        public string maintain_tool { get; set; }

        [ExcelColumn("备注")]
        public string remark { get; set; }
    }

    /// <summary>
    /// The rows ConvertSheetToListSkf gives back, filled from the template's columns.
    /// </summary>
    public class LevelPlanListSkf : LevelPlanTemplateSkf
    {
    }
}
