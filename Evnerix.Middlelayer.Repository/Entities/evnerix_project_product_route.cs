/*
 * One step of a product's route in a project; working_hours and prepare are doubles, so fractional
 * hours are kept.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 加工路线: one step (serialNumber) of a product's route, with working and preparation hours.
    /// </summary>
    public class evnerix_project_product_route : ConfigEntityBase
    {
        public int projectId { get; set; }
        public int productId { get; set; }
        public string name { get; set; } = string.Empty;
        public int levelId { get; set; }
        public int sectionId { get; set; }
        public int serialNumber { get; set; }
        public string description { get; set; } = string.Empty;
        public double working_hours { get; set; }
        public double prepare { get; set; }
        public int machine_type { get; set; }
        public int create_usermid { get; set; }
        /// <summary>
        /// addTime is a DateTime, unlike the unix-int time members of entities such as
        /// evnerix_project_machine.
        /// </summary>
        public DateTime addTime { get; set; }
    }
}
