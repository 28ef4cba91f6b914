/*
 * Product structure row holding a parentid and material_id, text columns such as serial number,
 * name, spec and pn, a material type, quantity and project.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class EvnerixTrProductStructure : ConfigEntityBase
    {
        public EvnerixTrProductStructure()
        {

        }
        public int parentid { get; set; }
        public int material_id { get; set; }
        public String serial_number { get; set; }
        public String name { get; set; }
        public String spec { get; set; }
        public String pn { get; set; }
        public int material_type_id { get; set; }
        public int quantity { get; set; }
        public String unit_id { get; set; }
        public String desc { get; set; }
        /// <summary>
        /// Stored as an int, not a DateTime.
        /// </summary>
        public int TransDateTime { get; set; }
        public int projectId { get; set; }
    }
}
