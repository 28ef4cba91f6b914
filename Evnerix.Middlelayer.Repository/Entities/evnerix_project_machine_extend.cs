/*
 * Keeps every specification value as a string that starts empty, so loads, pressures, speeds and
 * temperatures carry no number type or unit and are stored as written.
 */
namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 设备拓展: the specification texts of one machine (machine_id), as imported.
    /// </summary>
    public class evnerix_project_machine_extend : ConfigEntityBase
    {
        /// <summary>
        /// machine_id links the row to its machine; machine_name is separate text held alongside
        /// it, and nothing in this class keeps the two consistent.
        /// </summary>
        public int machine_id { get; set; }
        public string machine_name { get; set; } = string.Empty;
        public string typical_application { get; set; } = string.Empty;
        public string inside_diameter { get; set; } = string.Empty;
        public string outside_diameter { get; set; } = string.Empty;
        public string radial_load { get; set; } = string.Empty;
        public string axial_load { get; set; } = string.Empty;
        public string pressure { get; set; } = string.Empty;
        public string speed { get; set; } = string.Empty;
        public string temperature { get; set; } = string.Empty;
        public string rotation { get; set; } = string.Empty;
        public string sample_lubrication { get; set; } = string.Empty;
        public string oil_hydraulic { get; set; } = string.Empty;
        public string oil_lubrication { get; set; } = string.Empty;
        public string signal_monitor { get; set; } = string.Empty;
        public string position { get; set; } = string.Empty;
        public string machine_size { get; set; } = string.Empty;
        /// <summary>
        /// machine_shortname and responsor are plain text, and responsor is not stored as a user
        /// id.
        /// </summary>
        public string machine_shortname { get; set; } = string.Empty;
        public string responsor { get; set; } = string.Empty;
    }
}
