using Evnerix.Middlelayer.Utility.ExcelImport;
namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// One row of a staff performance sheet, matched to columns by the header text in each
    /// ExcelColumn attribute, so renaming a header in the sheet breaks the match. No carries
    /// DonnetValidate and DonnetCreate, as the maintenance fields do in other shapes. The hour,
    /// machine count and efficiency columns stay strings, so any number format in the sheet passes
    /// through unparsed.
    /// </summary>
    public class AchievementList : ImportBase
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetValidate]
        [DonnetCreate]
        public int No { get; set; }
        /// <summary>
        /// 工号
        /// </summary>
        [ExcelColumn("工号")]
        public string work_code { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        [ExcelColumn("姓名")]
        public string name { get; set; }
        /// <summary>
        /// 班次
        /// </summary>
        [ExcelColumn("班次")]
        public string shift { get; set; }
        /// <summary>
        /// 部门
        /// </summary>
        [ExcelColumn("部门")]
        public string section { get; set; }
        /// <summary>
        /// 岗位
        /// </summary>
        [ExcelColumn("岗位")]
        public string usergroup { get; set; }
        /// <summary>
        /// 出勤工时H
        /// </summary>
        [ExcelColumn("出勤工时(H)")]
        public string workhour { get; set; }
        /// <summary>
        /// 有效产出工时
        /// </summary>
        [ExcelColumn("有效产出工时")]
        public string affecthour { get; set; }
        /// <summary>
        /// 平均操作设备数
        /// </summary>
        [ExcelColumn("平均操作设备数")]
        public string avemachine { get; set; }
        /// <summary>
        /// 作业效率
        /// </summary>
        [ExcelColumn("作业效率")]
        public string workeffect { get; set; }
    }
}
