/*
 * Maps andon exception definitions from a sheet, with level, name, parent name, push process,
 * responsible post, second responsible post and error level columns.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// The headers ending in * are level, name and errorlevel. The two integer headers also list
    /// their allowed values in the header text: 1, 2, 3 for level and 0, 1, 2 for errorlevel.
    /// </summary>
    public class ImportAndonExpection : ImportBase
    {
        /// <summary>
        /// 异常等级
        /// </summary>
        [ExcelColumn("异常等级*(1,2,3)")]
        public int level { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [ExcelColumn("异常名称*")]
        public string name { get; set; }

        /// <summary>
        /// 上级异常名称
        /// </summary>
        [ExcelColumn("上级异常名称")]
        public string parent_name { get; set; }

        /// <summary>
        /// 推送流程
        /// </summary>
        [ExcelColumn("推送流程")]
        public string process { get; set; }

        /// <summary>
        /// 异常责任岗位
        /// </summary>
        [ExcelColumn("异常责任岗位")]
        public string usergroup_name { get; set; }

        /// <summary>
        /// 第二责任岗位
        /// </summary>
        [ExcelColumn("第二责任岗位")]
        public string second_usergroup_name { get; set; }

        /// <summary>
        /// 错误级别
        /// </summary>
        [ExcelColumn("错误级别*(0,1,2)")]
        public int errorlevel { get; set; }

    }
}
