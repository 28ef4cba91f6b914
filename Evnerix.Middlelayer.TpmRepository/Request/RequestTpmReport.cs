/*
 * Carries the filters for repair reports. These are a trend query with many string and int
 * filters, a variant with int start and end bounds, a repair execution body, and a work-order sum
 * query.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    /// <summary>
    /// Mixes string ids with int level_id, sectionId and department. time defaults explicitly to 0,
    /// while mids and expections are null when omitted.
    /// </summary>
    public class RequestRepairDataTrendMTTR
    {
        public string type_id { get; set; }
        public string concrete_id { get; set; }
        public string faulttype_id { get; set; }
        public string fault_id { get; set; }
        public int level_id { get; set; }

        public string x_id { get; set; }
        public string x_type { get; set; }

        public string starttime { get; set; }
        public string endtime { get; set; }
        public string target { get; set; }

        public string offlinestatus { get; set; }
        public int mid { get; set; }
        public List<int> mids { get; set; }

        public int department { get; set; }

        public int sectionId { get; set; }

        public string machinetype { get; set; }

        public int level { get; set; }

        public int time { get; set; } = 0;

        public List<int> expections { get; set; }
    }

    /// <summary>
    /// start and end are ints here, whereas RequestRepairDataTrendMTTR takes starttime and endtime
    /// as strings.
    /// </summary>
    public class RequestRepairDataTrendMTTREx
    {
        public int start { get; set; }

        public int end { get; set; }

        public int mid { get; set; }

        public int department { get; set; }
        public List<int> mids { get; set; }
        public string offlinestatus { get; set; }


    }

    /// <summary>
    /// appraise is a string and is_shutdown an int, so the two indicators are sent in different
    /// forms.
    /// </summary>
    public class RequestRepairExecution
    {
        public int repairstatus { get; set; }
        public int checkstatus { get; set; }
        public string reason { get; set; }
        public int repairid { get; set; }
        /// <summary>
        /// 是否评价 1评价
        /// </summary>
        public string appraise { get; set; }
        //是否停机申请 0 否 1是
        public int is_shutdown { get; set; }
    }

    /// <summary>
    /// Repeats the filter set of RequestFaultFrequencyAnalysis minus onetype and machineidarr.
    /// </summary>
    public class RequestRepairWorkOrderSum
    {
        public string starttime { get; set; }
        public string endtime { get; set; }

        public string x_type { get; set; }

        public string x_id { get; set; }
        public int level_id { get; set; }

        public string offlinestatus { get; set; }

        public string machinetype { get; set; }

        public int fault_type { get; set; }

        public int fault_id { get; set; }

        public int sectionId { get; set; }

        public List<int> expections { get; set; }
    }
}
