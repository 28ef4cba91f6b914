namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    using Evnerix.Middlelayer.Utility.ExcelImport;

    /// <summary>
    /// One row of a barcode sheet. Only No is an int; every other column, including the two dates
    /// and the quantity, is a string, so no date or number parsing happens in this shape. The
    /// Quanlity and AccCode names are used as they stand. Unlike most numbered shapes here, No
    /// carries no DonnetValidate or DonnetCreate attribute, so it is treated like an ordinary
    /// column.
    /// </summary>
    public class BarcodeList : ImportBase
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        public int No { get; set; }

        /// <summary>
        /// 二维码
        /// </summary>
        [ExcelColumn("二维码")]
        public string Barcode { get; set; }

        /// <summary>
        /// 基站名称
        /// </summary>
        [ExcelColumn("基站名称")]
        public string StationName { get; set; }

        /// <summary>
        /// 物料编号
        /// </summary>
        [ExcelColumn("物料编号")]
        public string PartNumber { get; set; }

        /// <summary>
        /// Duns
        /// </summary>
        [ExcelColumn("Duns")]
        public string Duns { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        [ExcelColumn("供应商")]
        public string Supplier { get; set; }

        /// <summary>
        /// 生产日期
        /// </summary>
        [ExcelColumn("生产日期")]
        public string ProductionDate { get; set; }

        /// <summary>
        /// 追溯码
        /// </summary>
        [ExcelColumn("追溯码")]
        public string AccCode { get; set; }

        /// <summary>
        /// 上料日期
        /// </summary>
        [ExcelColumn("上料日期")]
        public string CreateTime { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [ExcelColumn("数量")]
        public string Quanlity { get; set; }

        /// <summary>
        /// Die/Matrix
        /// </summary>
        [ExcelColumn("Die/Matrix")]
        public string Matrix { get; set; }

        /// <summary>
        /// Heat
        /// </summary>
        [ExcelColumn("Heat")]
        public string Heat { get; set; }

        /// <summary>
        /// Steel route
        /// </summary>
        [ExcelColumn("Steel route")]
        public string SteelRoute { get; set; }
    }
}
