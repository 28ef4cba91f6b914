    /*
     * Describes a product structure sheet row: ProductStructureTemplate holds item number, name,
     * spec, parent and own part numbers, category, quantity, unit and remark, and
     * ProductStructureList inherits all of them and adds a sequence number column.
     */
    using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ProductStructureTemplate: ImportBase
    {
        /// <summary>
        /// serial_number is the only template column with EmptyValidate, and its key is
        /// lineIsEmpty.
        /// </summary>
        [ExcelColumn("编号")]
        [EmptyValidate("lineIsEmpty")]
        public string serial_number { get; set; }

        [ExcelColumn("品名")]
        public string name { get; set; }

        [ExcelColumn("规格")]
        public string spec { get; set; }

        [ExcelColumn("父料号")]
        public string parent_pn { get; set; }

        [ExcelColumn("料号")]
        public string pn { get; set; }

        [ExcelColumn("类别")]
        public string material_type_name { get; set; }

        /// <summary>
        /// quantity is a string rather than a number, and unit_id below binds to the unit of
        /// measure header.
        /// </summary>
        [ExcelColumn("数量")]
        public string quantity { get; set; }

        [ExcelColumn("计量单位")]
        public string unit_id { get; set; }
        [ExcelColumn("备注")]
        public string desc { get; set; }
    }

    public class ProductStructureList : ProductStructureTemplate
        {
            /// <summary>
            /// No carries DonnetValidate and DonnetCreate, as the No columns of ProductList and
            /// RouteList do.
            /// </summary>
            [ExcelColumn("序号")]
            [DonnetValidate]
            [DonnetCreate]
            public int No { get; set; }
        }
    }
