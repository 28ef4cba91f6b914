using System.Collections.Generic;

namespace Evnerix.Middlelayer.Utility.ExcelImport
{
    /// <summary>
    /// One machine row of the fixed-layout machine sheet: the level titles first, then the
    /// machine columns in reading order. Every cell is kept as text.
    /// </summary>
    public class MachineEntity
    {
        public List<string> Levels { get; set; }
        public string ID { get; set; }
        public string ParentType { get; set; }
        public string ChildType { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Factory { get; set; }
        public string Model { get; set; }
        public string MadeDate { get; set; }
        public string FactoryCode { get; set; }

        public MachineEntity()
        {
            this.Levels = new List<string>();
        }
    }

    /// <summary>
    /// Machine row of the SKF sheet: the machine columns plus the machine-extend columns.
    /// Category has no column in that sheet, so it stays null unless a caller sets it.
    /// </summary>
    public class MachineEntityList : MachineEntity
    {
        public string Category { get; set; }
        public string machine_name { get; set; }
        public string machine_shortname { get; set; }
        public string responsor { get; set; }
        public string typical_application { get; set; }
        public string inside_diameter { get; set; }
        public string outside_diameter { get; set; }
        public string radial_load { get; set; }
        public string axial_load { get; set; }
        public string pressure { get; set; }
        public string speed { get; set; }
        public string temperature { get; set; }
        public string rotation { get; set; }
        public string sample_lubrication { get; set; }
        public string oil_lubrication { get; set; }
        public string oil_hydraulic { get; set; }
        public string signal_monitor { get; set; }
        public string position { get; set; }
        public string machine_size { get; set; }
    }
}
