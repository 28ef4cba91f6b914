/*
 * Defines request bodies for repair settings and spare parts. These cover marking replaced parts
 * with a state, searching spare part records, statistical queries, setting levels and reminder
 * times, and setting an apply state for a group of ids. RequestSetTime and RequestPlanSetTime each
 * wrap a collection of per-type time rules with a repeat-time string.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    /// <summary>
    /// replace_spareparts is null when omitted; each element pairs a record id with its
    /// replace_state.
    /// </summary>
    public class RequestReplaceSparepart
    {
        public IEnumerable<ReplaceSparepart> replace_spareparts { get; set; }
    }

    public class ReplaceSparepart
    {
        public int id { get; set; }
        /// <summary>
        /// 1 未处理 2已处理 3不处理
        /// </summary>
        public int replace_state { get; set; }
    }

    public class RequestSearchSparepartRecord
    {
        public string startTime { get; set; }
        public string endTime { get; set; }
        public string keyword { get; set; }
        public string s_is_standard { get; set; }

        public string s_is_substitute { get; set; }
        public string skutype { get; set; }
        public string inStockType { get; set; }
        public string outStockType { get; set; }
        public string link { get; set; }
        public string machineIds { get; set; }
        public string sparepart { get; set; }
        /// <summary>
        /// page and pagesize default to 1 and 10, and every filter, the machine ids included, is a
        /// string.
        /// </summary>
        public int page { get; set; } = 1;
        public int pagesize { get; set; } = 10;
    }

    public class RequestSearchStatistical
    {
        public string start_time { get; set; }
        public string end_time { get; set; }
        public int[] machineidarr { get; set; }
        public int mode { get; set; }

        public int sectionId { get; set; }

        public string Xtype { get; set; }

        public string x_id { get; set; }
    }

    /// <summary>
    /// machinelevel is a string, while level is an int.
    /// </summary>
    public class RequestSetLevel
    {
        public IEnumerable<int> usergroup { get; set; }
        public int level { get; set; }
        public string machinelevel { get; set; }
    }

    public class RequestSetSparepartApplyState
    {
        public string ids { get; set; }
        /// <summary>
        /// 0 未发放 1已发放 2已归还 3部分归还
        /// </summary>
        public int state { get; set; }
    }

    public class RequestSetTime
    {
        public IEnumerable<SetTime> data { get; set; }

        /// <summary>
        /// message_repeat_time is a string, so whatever interval it holds arrives unparsed.
        /// </summary>
        public string message_repeat_time { get; set; }
        public string machinelevel { get; set; }
    }

    public class SetTime
    {
        public int type { get; set; }

        public int start_level { get; set; }

        public int end_level { get; set; }

        public int space_time { get; set; }
    }

    public class RequestPlanSetTime
    {
        public IEnumerable<PlanSetTime> data { get; set; }
        public string message_repeat_time { get; set; }
    }

    /// <summary>
    /// Differs from SetTime in two ways: end_level is a string instead of an int, and mode is
    /// added.
    /// </summary>
    public class PlanSetTime
    {
        public int type { get; set; }
        public int start_level { get; set; }
        public string end_level { get; set; }
        
        public int space_time { get; set; }


        public int mode { get; set; }
    }
}
