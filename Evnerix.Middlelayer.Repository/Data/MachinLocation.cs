using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// A machine's position on the dashboard plan.
    /// </summary>
    public class MachinLocation
    {
        public int machineId { get; set; }
        public string machine_name { get; set; }
        public double x { get; set; }
        public double y { get; set; }
    }
}
