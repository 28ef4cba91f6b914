/*
 * Describes one work-in-position row: product, order and work order, station, position, machine,
 * basket, quantity still open for reporting and loading time.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportPostionInfo : ImportBase
    {
        /// <summary>
        /// No carries both DonnetValidate and DonnetCreate.
        /// </summary>
        [ExcelColumn("序号"), DonnetValidate,DonnetCreate]
        public int No { get; set; }
        [ExcelColumn("产品编号")]
        public string ProductId { get; set; }
        [ExcelColumn("产品名称")]
        public string ProductName { get; set; }
        [ExcelColumn("产品型号")]
        public string ProductType { get; set; }
        [ExcelColumn("订单号")]
        public string OrderNum { get; set; }
        [ExcelColumn("工单号")]
        public string WrokCode { get; set; }
        [ExcelColumn("工站名称")]
        public string SectionName { get; set; }
        [ExcelColumn("工位")]
        public string PositionName { get; set; }
        /// <summary>
        /// MachineCode is filled from the column headed machine name, not machine code.
        /// </summary>
        [ExcelColumn("设备名称")]
        public string MachineCode { get; set; }
        [ExcelColumn("料框")]
        public string BasketNo { get; set; }
        /// <summary>
        /// The reportable quantity is an int, while the loading time below stays a string.
        /// </summary>
        [ExcelColumn("可报工数量")]
        public int UnReport { get; set; }
        [ExcelColumn("上料时间")]
        public string UploadTime { get; set; }
        
    }
}
