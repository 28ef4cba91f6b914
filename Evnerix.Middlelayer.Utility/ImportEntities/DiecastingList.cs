namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    using Evnerix.Middlelayer.Utility.ExcelImport;

    /// <summary>
    /// One die casting row. Counter is an int, so that column must hold a whole number. Pressure
    /// and Time stay strings, and no unit is fixed here.
    /// </summary>
    public class DiecastingList : ImportBase
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        public int No { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        [ExcelColumn("设备编号")]
        public string MachineCode { get; set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        [ExcelColumn("设备名称")]
        public string MachineName { get; set; }

        /// <summary>
        /// 模具编号
        /// </summary>
        [ExcelColumn("模具编号")]
        public string Mould { get; set; }

        /// <summary>
        /// 核膜次数
        /// </summary>
        [ExcelColumn("核膜次数")]
        public int Counter { get; set; }

        /// <summary>
        /// 压力
        /// </summary>
        [ExcelColumn("压力")]
        public string Pressure { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        [ExcelColumn("时间")]
        public string Time { get; set; }
    }
}
