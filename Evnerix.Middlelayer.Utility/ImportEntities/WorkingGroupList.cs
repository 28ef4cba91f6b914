using System.Collections.Generic;
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Row of the work-group shift sheet: staff code, department, group, the first date (taken
    /// from the header) and one shift title per date column. DateList is created empty.
    /// </summary>
    public class WorkingGroupList : ImportBase
    {
        public string Code { get; set; }
        public string SectionName { get; set; }
        public string GroupName { get; set; }
        public string StartDate { get; set; }
        public List<string> DateList { get; set; }

        public WorkingGroupList()
        {
            this.DateList = new List<string>();
        }
    }

    /// <summary>
    /// Row of the work-group template: group, staff name and one value per date column.
    /// </summary>
    public class SectionWokingGroupList
    {
        public string GroupName { get; set; }
        public string UserName { get; set; }
        public List<string> Dates { get; set; }

        public SectionWokingGroupList()
        {
            this.Dates = new List<string>();
        }
    }
}
