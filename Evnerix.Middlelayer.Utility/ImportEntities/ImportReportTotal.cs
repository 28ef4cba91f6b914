/*
 * Holds two things: a production-report row type and plain containers for performance statistics.
 * The containers hold a header detail plus a list of body details, each a section number with its
 * item/value string pairs.
 */
using System.Collections.Generic;
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class PerformanceStatistic
    {
        /// <summary>
        /// Heads is a single detail, while Bodys holds one detail per further row.
        /// </summary>
        public PerformanceStatisticDetails Heads { get; set; }
        public List<PerformanceStatisticDetails> Bodys { get; set; }
    }

    public class PerformanceStatisticDetails
    {
        /// <summary>
        /// Section is an int, and each of its items pairs a name with a value kept as a string.
        /// </summary>
        public int Section { get; set; }
       public List<ItemDetails> Items { get; set; }
    }
    public class ItemDetails
    {
        public string Item { get; set; }
        public string Values { get; set; }
    }

    /// <summary>
    /// Describes one production-report row: product, order, work order, workshop and position, then
    /// good, process-scrap and material-scrap counts and the defect rate.
    /// </summary>
    public class ImportReportTotal : ImportBase
    {
        /// <summary>
        /// No carries both DonnetValidate and DonnetCreate.
        /// </summary>
        [ExcelColumn("序号"),DonnetValidate, DonnetCreate]
        public  int No { get; set; }
        [ExcelColumn("产品编号")]
        public string ProductId { get; set; }
        [ExcelColumn("产品名称")]
        public string ProductName { get; set; }
        [ExcelColumn("产品型号")]
        public string ProductType { get; set; }
        [ExcelColumn("订单号")]
        public string OrderNo { get; set; }
        /// <summary>
        /// OrderQty is a string, while the three counts below are ints.
        /// </summary>
        [ExcelColumn("订单数量")]
        public  string OrderQty { get; set; }
        [ExcelColumn("工单号")]
        public string Wo { get; set; }
        [ExcelColumn("车间")]
        public string Station { get; set; }
        [ExcelColumn("工位")]
        public string Position { get; set; }
        [ExcelColumn("合格数量")]
        public int OkCount { get; set; }
        [ExcelColumn("工废数量")]
        public int NgCount { get; set; }
        [ExcelColumn("料废数量")]
        public int NgCount2 { get; set; }
        /// <summary>
        /// The header marks the defect rate as a percentage, held as a double.
        /// </summary>
        [ExcelColumn("不良率 %")]
        public double NgRate { get; set; }
    }
}
