/*
 * Intermediate and summary shapes for monthly plan and repair counts. PlanByMachine holds a
 * machine id, a count and a list of PlanTemp rows. RepairTemp holds per-repair integer fields, and
 * two small classes carry totals.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    public class PlanTemp
    {

        public int plantimeid { get; set; }

        public int planid { get; set; }

        public int machineid { get; set; }

        /// <summary>
        /// The only string field in PlanTemp; all the others are ints.
        /// </summary>
        public string instruction_mid { get; set; }

        public int instruction_time { get; set; }

        public int mode { get; set; }

        public int type { get; set; }

        public int level { get; set; }

        public int information { get; set; }


    }
    public class PlanByMachine
    {

        public int machineid { get; set; }
        public int count { get; set; }

        /// <summary>
        /// Null until assigned; count is stored separately rather than computed from this list.
        /// </summary>
        public List<PlanTemp> PlanTimeList { get; set; }
    }

    public class ResponseAppMouthItemCount
    {
        public int submitrepairnum { get; set; }
        public int repairnum { get; set; }
        public int plannum { get; set; }
        public int Inventorynum { get; set; }
    }

    public class RepairTemp
    {

        public int repairid { get; set; }
        public int machineid { get; set; }
        public int report_level { get; set; }
        public int status { get; set; }
        public int spacetime { get; set; }
        public int level { get; set; }
        public int push_status { get; set; }
        public int difference { get; set; }
        public int type { get; set; }
        public int machinelevel { get; set; }


    }

    /// <summary>
    /// all is a stored field, not computed from repairnum and plannum, so repairnum 3 and plannum 5
    /// give all 8 only if the sender sets it that way.
    /// </summary>
    public class RepsonseMsgNum
    {
        /// <summary>
        /// 异常总数
        /// </summary>
        public int repairnum { get; set; }

        /// <summary>
        /// 计划总数
        /// </summary>
        public int plannum { get; set; }

        /// <summary>
        /// 全部总数
        /// </summary>
        public int all { get; set; }
    }

}
