/*
 * Describes rows that place a device on a production line, station and position, together with the
 * position's script name and maintainer details. EquipmentPositionList extends the template with a
 * sequence-number column.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// station and position share the doc text "station|position" but map to separate headers, 工站
    /// and 工位. Only uid and TransDateTime carry DonnetValidate and DonnetCreate.
    /// </summary>
    public class EquipmentPositionTemplate : ImportBase
    {
        /// <summary>
        /// 生产线
        /// </summary>
        [ExcelColumn("生产线")]
        public string line { get; set; }

        /// <summary>
        /// 工站|工位
        /// </summary>
        [ExcelColumn("工站")]
        public string station { get; set; }
        /// <summary>
        /// 工站|工位
        /// </summary>
        [ExcelColumn("工位")]
        public string position { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        [ExcelColumn("设备编号")]
        public string eqid { get; set; }

        /// <summary>
        /// 工位脚本
        /// </summary>
        [ExcelColumn("工位脚本")]
        public string scriptname { get; set; }

        /// <summary>
        /// 维护人
        /// </summary>
        [ExcelColumn("维护人")]
        [DonnetValidate]
        [DonnetCreate]
        public string uid { get; set; }

        /// <summary>
        /// 维护时间
        /// </summary>
        [ExcelColumn("维护时间")]
        [DonnetCreate]
        [DonnetValidate]
        public string TransDateTime { get; set; }
    }

    /// <summary>
    /// Adds 序号 marked DonnetCreate; every other column comes from the template.
    /// </summary>
    public class EquipmentPositionList : EquipmentPositionTemplate
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetCreate]
        public int No { get; set; }
    }
}
