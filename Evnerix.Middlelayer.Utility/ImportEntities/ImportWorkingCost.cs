/*
 * Maps a job-group name to its labour cost per hour in yuan, read as a decimal.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportWorkingCost : ImportBase
    {
        [ExcelColumn("岗位")]
        public string usergroup_name { get; set; }
        [ExcelColumn("工时费（元/小时）")]
        public decimal work_cost { get; set; }
    }
}
