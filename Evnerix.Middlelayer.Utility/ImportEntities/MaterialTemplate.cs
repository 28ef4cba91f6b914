using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Material row. Type, units, priority and manage mode are given by their display texts;
    /// is_first and is_disable hold the project's "yes" text or anything else for no. Numbers
    /// stay text and are converted by the repository.
    /// </summary>
    public class MaterialTemplate : ImportBase
    {
        [ExcelColumn("料号")]
        [EmptyValidate("SNIsEmpty")]
        public string pn { get; set; }

        [ExcelColumn("物料名称")]
        [EmptyValidate("NameIsEmpty")]
        public string name { get; set; }

        [ExcelColumn("规格")]
        public string spec { get; set; }

        [ExcelColumn("物料类型")]
        [EmptyValidate("TypeIsEmpty")]
        public string typename { get; set; }

        [ExcelColumn("供应商")]
        public string supplier { get; set; }

        [ExcelColumn("管理方式")]
        public string manage_mode { get; set; }

        [ExcelColumn("计量单位")]
        public string unit { get; set; }

        [ExcelColumn("换算单位")]
        public string conv_unit { get; set; }

        [ExcelColumn("换算比例")]
        public string conv_proportion { get; set; }

        [ExcelColumn("单价")]
        public string price { get; set; }

        [ExcelColumn("最低库存")]
        public string min_stock { get; set; }

        [ExcelColumn("最高库存")]
        public string max_stock { get; set; }

        [ExcelColumn("是否禁用")]
        public string is_disable { get; set; }

        [ExcelColumn("是否优先")]
        public string is_first { get; set; }

        [ExcelColumn("优先级")]
        public string priority { get; set; }

        [ExcelColumn("保质期")]
        public string exp { get; set; }

        [ExcelColumn("描述")]
        public string desc { get; set; }

        [ExcelColumn("图片")]
        public string image { get; set; }
    }
}
