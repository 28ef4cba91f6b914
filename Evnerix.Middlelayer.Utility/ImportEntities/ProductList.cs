    /*
     * Maps one product list row onto ImportBase: a sequence number No tagged with DonnetValidate
     * and DonnetCreate, then name, code and drawing number, each with its own EmptyValidate key,
     * and a remark.
     */
    using Evnerix.Middlelayer.Utility.ExcelImport;

    namespace Evnerix.Middlelayer.Utility.ImportEntities
    {
        public class ProductList: ImportBase
        {
            [ExcelColumn("序号")]
            [DonnetValidate]
            [DonnetCreate]
            public int No { get; set; }
            [ExcelColumn("产品名称")]
            [EmptyValidate("ProductNameIsEmpty")]
            public string Name { get; set; }
            [ExcelColumn("产品编号")]
            [EmptyValidate("ProductCodeIsEmpty")]
            public string Code { get; set; }
            [ExcelColumn("产品图纸号")]
            [EmptyValidate("ProductDrawCodeIsEmpty")]
            public string DrawingCode { get; set; }
            /// <summary>
            /// Remark is the only column in this class with no validation attribute.
            /// </summary>
            [ExcelColumn("产品备注")]
            public string Remark { get; set; }
        }
    }
