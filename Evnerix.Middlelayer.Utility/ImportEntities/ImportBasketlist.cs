using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Basket list row. Count is an int and must be a whole number. WrokCode is used as named.
    /// </summary>
    public class ImportBasketlist : ImportBase
    {

        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetValidate]
        [DonnetCreate]
        public int No { get; set; }

        /// <summary>
        /// 产品编号
        /// </summary>
        [ExcelColumn("产品编号")]
        public string  ProductId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        [ExcelColumn("产品名称")]
        public string ProductName { get; set; }

        /// <summary>
        /// 产品型号
        /// </summary>
        [ExcelColumn("产品型号")]
        public string ProductType { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        [ExcelColumn("订单号")]
        public string  OrderNum { get; set; }
        /// <summary>
        /// 工单号
        /// </summary>
        [ExcelColumn("工单号")]
        public string WrokCode { get; set; }

        /// <summary>
        /// 料框
        /// </summary>
        [ExcelColumn("料框")]
        public string BasketNo { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [ExcelColumn("数量")]
        public int Count { get; set; }
    }
}
