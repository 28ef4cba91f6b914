namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    using Evnerix.Middlelayer.Utility.ExcelImport;

    /// <summary>
    /// One furnace row; temperature and time stay strings, with no unit fixed here.
    /// </summary>
    public class FurnaceList : ImportBase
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
        /// 温度
        /// </summary>
        [ExcelColumn("温度")]
        public string Temp { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        [ExcelColumn("时间")]
        public string Time { get; set; }
    }
}
