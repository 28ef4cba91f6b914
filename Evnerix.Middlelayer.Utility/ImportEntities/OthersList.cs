/*
 * Declares plain row classes that derive from ImportBase. Each class ties its properties to a
 * column header text through ExcelColumn attributes, and holds no logic of its own. WorkModeList
 * holds a parent and child work mode, WorkOrderList a work-order summary, WoTraceTemplate one
 * traced work-order step with its counts, and WoTraceDtsTemplate an item, value and result per
 * work order. Both trace classes also tag their work-order column with EmptyValidate and the key
 * SNIsEmpty.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// 工作模式
    /// </summary>
    public class WorkModeList : ImportBase
    {
        [ExcelColumn("父级工作模式*")]
        public string parent { get; set; }

        [ExcelColumn("子级工作模式*")]
        public string WorkingMode { get; set; }

        [ExcelColumn("备注")]
        public string note { get; set; }
    }

    /// <summary>
    /// 工单
    /// </summary>
    public class WorkOrderList : ImportBase
    {
        /// <summary>
        /// No is the only int in WorkOrderList; every other column, counts and dates included, is a
        /// string. WoTraceTemplate, by contrast, holds its counts as int.
        /// </summary>
        [ExcelColumn("序号")]
        public int No { get; set; }

        [ExcelColumn("工单号")]
        public string OrderCode { get; set; }

        [ExcelColumn("产品名称")]
        public string ProductName { get; set; }

        /// <summary>
        /// The planned and finished quantities are kept as text, so any arithmetic on them needs
        /// parsing by the caller.
        /// </summary>
        [ExcelColumn("计划生产数量")]
        public string PlanCount { get; set; }

        [ExcelColumn("实际完工数量")]
        public string FinishCount { get; set; }

        /// <summary>
        /// The delivery date is a plain string, not a DateTime, so its format is whatever the cell
        /// held.
        /// </summary>
        [ExcelColumn("交货期")]
        public string DeliveryTime { get; set; }

        /// <summary>
        /// The remaining days are stored as given; nothing in this class derives them from
        /// DeliveryTime.
        /// </summary>
        [ExcelColumn("剩余天数")]
        public string LiftDay { get; set; }

        [ExcelColumn("OK产量")]
        public string OKNumber { get; set; }

        [ExcelColumn("NOK产量")]
        public string NOKNumber { get; set; }

        /// <summary>
        /// Rate is stored as given; nothing in this class computes it from OKNumber and NOKNumber.
        /// </summary>
        [ExcelColumn("合格率")]
        public string Rate { get; set; }
    }

    /// <summary>
    /// 工单追溯
    /// </summary>
    public class WoTraceTemplate : ImportBase
    {
        /// <summary>
        /// 工单号
        /// </summary>
        [ExcelColumn("工单号")]
        [EmptyValidate("SNIsEmpty")]
        public string Wo { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        [ExcelColumn("产品")]
        public string Product { get; set; }
        /// <summary>
        /// 图号
        /// </summary>
        [ExcelColumn("图纸")]
        public string DrawCode { get; set; }
        /// <summary>
        /// 生产线
        /// </summary>
        [ExcelColumn("生产线")]
        public string Line { get; set; }
        /// <summary>
        /// 工位
        /// </summary>
        [ExcelColumn("工位")]
        public string Station { get; set; }
        /// <summary>
        /// 工序
        /// </summary>
        [ExcelColumn("工序")]
        public string Route { get; set; }
        /// <summary>
        /// 操作
        /// </summary>
        [ExcelColumn("操作")]
        public string Operate { get; set; }
        /// <summary>
        /// 结果
        /// </summary>
        [ExcelColumn("结果")]
        public string Result { get; set; }
        /// <summary>
        /// 总数量
        /// </summary>
        [ExcelColumn("总数")]
        public int Total { get; set; }
        /// <summary>
        /// 合格数量
        /// </summary>
        [ExcelColumn("合格数量")]
        public int OkCount { get; set; }
        /// <summary>
        /// 工废数量
        /// </summary>
        [ExcelColumn("工废数量")]
        public int NgCount { get; set; }
        /// <summary>
        /// 料废数量
        /// </summary>
        [ExcelColumn("料废数量")]
        public int NgCount2 { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        [ExcelColumn("操作人")]
        public string User { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        [ExcelColumn("时间")]
        public string DateTime { get; set; }
    }
    /// <summary>
    ///dts值型追溯 
    /// </summary>
    public class WoTraceDtsTemplate : ImportBase
    {
        /// <summary>
        /// 工单号
        /// </summary>
        [ExcelColumn("工单号")]
        [EmptyValidate("SNIsEmpty")]
        public string Wo { get; set; }

        /// <summary>
        /// 参数名
        /// </summary>
        [ExcelColumn("项目")]
        public string Item { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        [ExcelColumn("值")]
        public string Value { get; set; }
     
        /// <summary>
        /// 结果
        /// </summary>
        [ExcelColumn("结果")]
        public string Result { get; set; }
    }
}
