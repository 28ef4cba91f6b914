/*
 * Result of a repair pass-rate query: three RepairPassRate buckets plus one Feedback entry, all
 * null until assigned.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
   public class GetRepairPassRateResult
    {
        public RepairPassRate onepass { get; set; }
        public RepairPassRate twopass { get; set; }
        public RepairPassRate mutipass { get; set; }

        public Feedback feedback { get; set; }
    }

    public class RepairPassRate
    {
        /// <summary>
        /// These defaults make an untouched bucket report 0 and "0%" rather than null.
        /// </summary>
        public int count { get; set; } = 0;

        public string percent { get; set; } = "0%";
    }


    public class Feedback
    {
        public string repair_name { get; set; }
        public int count { get; set; }
        public Double score { get; set; }
    }
}
