/*
 * Property bag with no logic: integer fields for machine, spindle, tool and cycle counter, the
 * strings Pn, Spn and Sn, the integers Fro and Sro, and two DateTime stamps.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
    public class CNCRetrospect
    {
        public int id { get; set; }
        public int MachineID { get; set; }
        public int SpindleID { get; set; }
        public int ToolNum { get; set; }
        public int CycleCounter { get; set; }
        public string Pn { get; set; }
        public string Spn { get; set; }
        public int Fro { get; set; }
        public int Sro { get; set; }
        public string Sn { get; set; }

        public DateTime DataTime { get; set; }
        public DateTime UpdateTime { get; set; }

    }
}
