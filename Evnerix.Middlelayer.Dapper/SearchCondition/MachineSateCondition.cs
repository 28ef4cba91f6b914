/*
 * Collects the filters for a machine state search: machine ids, BigSmall with a text span, an
 * error type, a text time range, and the Page and PageSize values for paging.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Dapper.SearchCondition
{
    public class MachineSateCondition
    {
        public IEnumerable<int> MachinIds { get; set; }

        public int BigSmall { get; set; }

        public string BigSmallSpan { get; set; }

        public int ErrType { get; set; }
        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public int Page { get; set; }

        public int PageSize { get; set; }

        public MachineSateCondition()
        {
            // An empty list by default, so MachinIds can be enumerated without a null check.
            MachinIds = new List<int>();
        }
    }

}
