/*
 * Describes one incoming-material inspection row: part number, name and spec, inspection position,
 * supplier, batch, total and sampled quantities, result, inspector, inspection time, PO, remark
 * and arrival date. Only No carries DonnetCreate.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class IncomingMaterialList : ImportBase
    {
        [ExcelColumn("序号"), DonnetCreate]
        public int No { get; set; }
        [ExcelColumn("物料编号")]
        public string MaterialPn { get; set; }
        [ExcelColumn("物料名称")]
        public string MaterialName { get; set; }
        [ExcelColumn("物料规格")]
        public string MaterialSpec { get; set; }
        [ExcelColumn("检验位置")]
        public string Section { get; set; }
        [ExcelColumn("供应商")]
        public string Supplier { get; set; }
        [ExcelColumn("批次")]
        public string batchNumber { get; set; }
        /// <summary>
        /// Both quantities are ints, while the times and dates in this row stay strings.
        /// </summary>
        [ExcelColumn("总数量")]
        public int TotalQuantity { get; set; }
        [ExcelColumn("检验数量")]
        public int RandomCheckNumber { get; set; }
        /// <summary>
        /// The header lists the result codes: 1 pass, 2 rework, 3 concession acceptance, 4 reject.
        /// The code is kept as a string, not an int.
        /// </summary>
        [ExcelColumn("结果(1->合格;2->返工;3->让步接收;4->拒收)")]
        public string Result { get; set; }
        [ExcelColumn("检验人")]
        public string CheckUser { get; set; }
        [ExcelColumn("检验时间")]
        public string CheckTime { get; set; }
        [ExcelColumn("PO")]
        public string PO { get; set; }
        [ExcelColumn("备注")]
        public string Remark { get; set; }
        [ExcelColumn("到货时间")]
        public string ArrivalDate { get; set; }
    }
}
