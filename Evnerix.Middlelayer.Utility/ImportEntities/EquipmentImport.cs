/*
 * Describes equipment rows for spreadsheet import, with name, code, type, driver and parameter
 * columns plus maintainer and maintenance-time columns. EquipmentList adds a sequence-number
 * column on top of the template and shares every other column with it.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Only the maintainer (uid) and maintenance-time columns carry DonnetCreate and
    /// DonnetValidate; the five descriptive columns carry just their header.
    /// </summary>
    public class EquipmentTemplate : ImportBase
    {
        /// <summary>
        /// 设备名称
        /// </summary>
        [ExcelColumn("设备名称")]
        public string eqname { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        [ExcelColumn("设备编号")]
        public string eqid { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        [ExcelColumn("设备类型")]
        public string eqtype { get; set; }

        /// <summary>
        /// 设备驱动
        /// </summary>
        [ExcelColumn("设备驱动")]
        public string eqdriver { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        [ExcelColumn("参数")]
        public string para { get; set; }

        /// <summary>
        /// 维护人
        /// </summary>
        [ExcelColumn("维护人")]
        [DonnetCreate]
        [DonnetValidate]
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
    /// Adds 序号 with DonnetCreate only and leaves the inherited uid and TransDateTime markers as
    /// they are.
    /// </summary>
    public class EquipmentList : EquipmentTemplate
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetCreate]
        public int No { get; set; }
    

    }
}
