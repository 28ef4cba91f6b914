using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Machine type row: a top-level type and an optional child type under it.
    /// </summary>
    public class MachineTypeList : ImportBase
    {
        [ExcelColumn("父级类型")]
        [EmptyValidate("ParentTypeIsEmpty")]
        public string ParentType { get; set; }

        [ExcelColumn("子级类型")]
        public string ChildType { get; set; }

        [ExcelColumn("描述")]
        public string Description { get; set; }
    }
}
