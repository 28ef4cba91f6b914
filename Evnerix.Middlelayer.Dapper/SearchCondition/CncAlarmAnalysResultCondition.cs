/*
 * Collects the filters for an alarm analysis search: machine ids, a start and end time as text,
 * and the alarm code, content and status.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Dapper.SearchCondition
{
    public class CncAlarmAnalysResultCondition
    {
        public IEnumerable<int> MachinIds { get; set; }
        public string STime { get; set; }
        public string ETime { get; set; }
        public string AlarmCode { get; set; }
        public string AlarmContent { get; set; }
        public string Status { get; set; }

        public CncAlarmAnalysResultCondition()
        {
            // Starts with an empty list, so a caller that sets no machines can still enumerate
            // MachinIds without a null check.
            MachinIds = new List<int>();
        }
    }

}
