/*
 * One instance holds one row of the machine sheet: each property is tied to a sheet column by its
 * ExcelColumn header, EmptyValidate marks the cells that must be filled, and
 * RegularExpressionValidate adds a pattern check, each carrying the key of the message for a
 * failed check.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Machine row for ImportMachines. Every cell is read as text; the repository converts ID,
    /// MachineAttribute (1 to 3), Category and MachineLevel with ToInt.
    /// </summary>
    public class MachineList : ImportBase
    {
        /// <summary>
        /// The pattern ^\d+$ accepts digits only, so "0042" passes while "-5", "4.0" or "42 " fail
        /// with IdIsInVald.
        /// </summary>
        [ExcelColumn("设备ID")]
        [EmptyValidate("IdIsEmpty")]
        [RegularExpressionValidate(@"^\d+$", "IdIsInVald")]
        public string ID { get; set; }

        [ExcelColumn("设备分类(一级)")]
        [EmptyValidate("MachineParentTypeIsEmpty")]
        public string ParentType { get; set; }

        /// <summary>
        /// Only the first-level type is required; this second level may be blank.
        /// </summary>
        [ExcelColumn("设备分类(二级)")]
        public string ChildType { get; set; }

        [ExcelColumn("设备名称")]
        [EmptyValidate("MachineNameIsEmpty")]
        public string Name { get; set; }

        [ExcelColumn("固定资产编号")]
        [EmptyValidate("AssetsNoIsEmpty")]
        public string Code { get; set; }

        [ExcelColumn("设备属性")]
        [EmptyValidate("AttributeIsEmpty")]
        public string MachineAttribute { get; set; }

        [ExcelColumn("设备类型")]
        public string Category { get; set; }

        [ExcelColumn("设备层级")]
        public string MachineLevel { get; set; }

        [ExcelColumn("生产商")]
        public string Factory { get; set; }

        [ExcelColumn("设备型号")]
        public string Model { get; set; }

        [ExcelColumn("出厂编号")]
        public string FactoryCode { get; set; }

        [ExcelColumn("入固日期")]
        public string MadeDate { get; set; }
    }
}
