    /*
     * Defines two BOM row shapes on ImportBase with the same four columns: the parent, given as a
     * product code or a material part number, the parent type, the child material part number and
     * its int count.
     */
    using Evnerix.Middlelayer.Utility.ExcelImport;

    namespace Evnerix.Middlelayer.Utility.ImportEntities
    {
        public class ProductStructureBom: ImportBase
        {
            [ExcelColumn("产品Code/物料Pn")]
            public string ProductName { get; set; }
            /// <summary>
            /// The header text itself gives the codes: 1 marks a product parent and 2 a material
            /// parent.
            /// </summary>
            [ExcelColumn("父级类型[1:产品 2：物料]")]
            public int ParentType { get; set; }
            [ExcelColumn("物料编号Pn")]
            public string MaterialPn { get; set; }
            [ExcelColumn("物料数量")]
            public int MaterialCount { get; set; }
        }

        /// <summary>
        /// Has the same columns as ProductStructureBom plus a leading ID column, but derives from
        /// ImportBase, not from ProductStructureBom.
        /// </summary>
        public class ExportProductStructureBom: ImportBase
        {
            [ExcelColumn("ID")]
            public int Id { get; set; }
            [ExcelColumn("产品Code/物料Pn")]
            public string ProductName { get; set; }
            [ExcelColumn("父级类型[1:产品 2：物料]")]
            public int ParentType { get; set; }
            [ExcelColumn("物料编号Pn")]
            public string MaterialPn { get; set; }
            [ExcelColumn("物料数量")]
            public int MaterialCount { get; set; }
        }
    }
