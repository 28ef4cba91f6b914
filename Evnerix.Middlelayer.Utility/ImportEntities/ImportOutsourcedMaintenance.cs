/*
 * Describes one outsourced-repair record: production line, machine, supplier, contract amount,
 * repair time, review state and submitter.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportOutsourcedMaintenance : ImportBase
    {
        /// <summary>
        /// No carries DonnetCreate but, unlike some other row types, not DonnetValidate.
        /// </summary>
        [ExcelColumn("序号"), DonnetCreate]
        public int No { get; set; }
        [ExcelColumn("产线")]
        public string SectionName { get; set; }
        [ExcelColumn("设备")]
        public string MachineName { get; set; }
        [ExcelColumn("供应商")]
        public string Supplier { get; set; }
        /// <summary>
        /// The contract amount is read as a double.
        /// </summary>
        [ExcelColumn("合同金额")]
        public double Price { get; set; }
        [ExcelColumn("维修时间")]
        public string RepairTime { get; set; }
        [ExcelColumn("审核状态")]
        public string StateName { get; set; }
        [ExcelColumn("提交人")]
        public string EditorName { get; set; }
    }
}
