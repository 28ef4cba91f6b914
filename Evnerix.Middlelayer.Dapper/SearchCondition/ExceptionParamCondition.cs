/*
 * Collects the filters for an exception parameter search: machine ids, the BigSmall and
 * BigSmallSpan values, an error type, and a start and end time as text.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Dapper.SearchCondition
{
    public class ExceptionParamCondition
    {
        public IEnumerable<int> MachinIds { get; set; }

        public int BigSmall { get; set; }

        public int BigSmallSpan { get; set; }

        public int ErrType { get; set; }
        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public ExceptionParamCondition()
        {
            // An empty list by default, so MachinIds is never null unless a caller sets it that
            // way.
            MachinIds = new List<int>();
        }
    }

}
