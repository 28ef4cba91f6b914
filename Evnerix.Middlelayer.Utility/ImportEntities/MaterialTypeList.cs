using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Material type row; the parent is named by its type name and must already exist.
    /// </summary>
    public class MaterialTypeList : ImportBase
    {
        [ExcelColumn("物料类型名称")]
        [EmptyValidate("NameIsEmpty")]
        public string Name { get; set; }

        [ExcelColumn("上级物料类型")]
        [EmptyValidate("ParentTypeIsEmpty")]
        public string ParentType { get; set; }

        [ExcelColumn("简码")]
        public string Tcode { get; set; }
    }
}
