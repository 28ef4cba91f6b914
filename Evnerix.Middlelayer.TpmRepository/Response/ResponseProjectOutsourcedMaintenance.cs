/*
 * Carries one outsourced repair record. Ids for creator, editor, machine and section are each
 * paired with a display name. The record also holds supplier, price, repair time, process and
 * state.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// 模具外修
    /// </summary>
    public class ResponseProjectOutsourcedMaintenance
    {
        public int ProjectId { get; set; }
        public int id { get; set; }
        public int Creator { get; set; }
        public string CreatorName { get; set; }
        public int Editor { get; set; }
        public string EditorName { get; set; }
        /// <summary>
        /// CreateTime is a DateTime while EditTime is a long, so the two timestamps use different
        /// representations.
        /// </summary>
        public DateTime CreateTime { get; set; }
        public long EditTime { get; set; }
        public string OrderNo { get; set; }
        public int MachineId { get; set; }
        public string MachineName { get; set; }
        public int Section { get; set; }
        public string SectionName { get; set; }
        public string Supplier { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// An int with no unit fixed by this class.
        /// </summary>
        public int RepairTime { get; set; }
        public int ProcessId { get; set; }
        public int State { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        public int CurrentLevel { get; set; }
    }
}
