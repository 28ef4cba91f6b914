using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Basket operation row. Nok and Nok2 both map to the same header, 工废数量, so both properties are
    /// bound to the same column name. The order, OK and scrap counts are ints, while the rate and
    /// pass flag are strings and are not calculated here.
    /// </summary>
    public class ImportBasketOperate : ImportBase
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
        public string ProductId { get; set; }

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
        public string OrderNum { get; set; }
        /// <summary>
        /// 工单号
        /// </summary>
        [ExcelColumn("工单号")]
        public string WrokCode { get; set; }
        /// <summary>
        /// 工站
        /// </summary>
        [ExcelColumn("工站")]
        public string Station { get; set; }

        /// <summary>
        /// 工位
        /// </summary>
        [ExcelColumn("工位")]
        public string Position { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        [ExcelColumn("设备编号")]
        public string MachineCode { get; set; }
        /// <summary>
        /// 料框
        /// </summary>
        [ExcelColumn("料框")]
        public string BasketNo { get; set; }
        /// <summary>
        /// 操作
        /// </summary>
        [ExcelColumn("操作")]
        public string Report { get; set; }
        /// <summary>
        /// 订单数量
        /// </summary>
        [ExcelColumn("订单数量")]
        public int OrderCount { get; set; }
        /// <summary>
        /// OK数量
        /// </summary>
        [ExcelColumn("OK数量")]
        public int OkCount { get; set; }
        /// <summary>
        /// 工废数量
        /// </summary>
        [ExcelColumn("工废数量")]
        public int Nok { get; set; }
        /// <summary>
        /// 工废数量
        /// </summary>
        [ExcelColumn("工废数量")]
        public int Nok2 { get; set; }
        /// <summary>
        /// 不良率
        /// </summary>
        [ExcelColumn("不良率")]
        public string Rate { get; set; }
        /// <summary>
        /// 是否通过
        /// </summary>
        [ExcelColumn("是否通过")]
        public string IsPass { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [ExcelColumn("备注")]
        public string Remark { get; set; }
        /// <summary>
        /// 登录人员
        /// </summary>
        [ExcelColumn("登录人员")]
        public string Login { get; set; }

        /// <summary>
        /// 操作人员
        /// </summary>
        [ExcelColumn("操作人员")]
        public string OperateUser { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        [ExcelColumn("操作时间")]
        public string OperateTime { get; set; }

    }
}
