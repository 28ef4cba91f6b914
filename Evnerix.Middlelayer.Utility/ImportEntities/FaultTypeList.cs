/*
 * Maps fault-type rows with machine parent type, machine child type, fault type, fault code and
 * description columns.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// The three type columns each carry EmptyValidate with its own key string. The fault code
    /// (title) and description columns carry no such marker.
    /// </summary>
    public class FaultTypeList : ImportBase
    {
        /// <summary>
        /// 设备父级类型
        /// </summary>
        [ExcelColumn("设备父级类型")]
        [EmptyValidate("MachineParentTypeIsEmpty")]
        public string MachineParentType { get; set; }

        /// <summary>
        /// 设备子级类型
        /// </summary>
        [ExcelColumn("设备子级类型")]
        [EmptyValidate("MachineParentIsEmpty")]
        public string MachineChildType { get; set; }

        /// <summary>
        /// 故障类型
        /// </summary>
        [ExcelColumn("故障类型")]
        [EmptyValidate("FaultTypeIsEmpty")]
        public string FaultType { get; set; }

        /// <summary>
        /// 故障代码
        /// </summary>
        [ExcelColumn("故障代码")]
        public string title { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [ExcelColumn("描述")]
        public string description { get; set; }
    }
}
