using Evnerix.Middlelayer.Utility.ExcelImport;
using System;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Basket report row. Machine and Section are ints, so those cells must be numeric. Time is a
    /// DateTime, unlike the string times in the other shapes, so a cell that cannot be read as a
    /// date affects this column. The product type header reads 产品型号号, so a sheet headed 产品型号 would
    /// not match.
    /// </summary>
    public class ImportBasketReport : ImportBase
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
        /// 料号
        /// </summary>
        [ExcelColumn("料号")]
        public string Pn { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        [ExcelColumn("产品名称")]
        public string ProductName { get; set; }

        /// <summary>
        /// 产品型号
        /// </summary>
        [ExcelColumn("产品型号号")]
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
        /// 设备编号
        /// </summary>
        [ExcelColumn("设备编号")]
        public int Machine { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        [ExcelColumn("设备名称")]
        public string MachineName { get; set; }
        /// <summary>
        /// 工站编号
        /// </summary>
        [ExcelColumn("工站编号")]
        public int Section { get; set; }

        /// <summary>
        /// 工站名称
        /// </summary>
        [ExcelColumn("工站名称")]
        public string SectionName { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        [ExcelColumn("操作类型")]
        public string OperateType { get; set; }
        /// <summary>
        /// 操作状态
        /// </summary>
        [ExcelColumn("操作状态")]
        public string OperateStatus { get; set; }
        /// <summary>
        /// 生产数量
        /// </summary>
        [ExcelColumn("生产数量")]
        public int Qty { get; set; }
        /// <summary>
        /// 良品
        /// </summary>
        [ExcelColumn("良品数量")]
        public int OkCount { get; set; }
        /// <summary>
        /// 不良数量
        /// </summary>
        [ExcelColumn("不良数量")]
        public int  NokCount { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        [ExcelColumn("操作员")]
        public string UserId { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        [ExcelColumn("时间")]
        public DateTime Time { get; set; }


    }
}
