/*
 * Describes one node record on a machine: its name code, info, time, cost, operator and machine.
 */
namespace Evnerix.Middlelayer.Repository.Entities {
    /// <summary>
    /// 机床节点信息
    /// </summary>
    public class ResponseMachineNode {

        public int node_name { get; set; }
        public string node_info { get; set; }
        /// <summary>
        /// node_time is a long, so it can hold values beyond the int range used by time fields
        /// elsewhere; node_cost is a decimal.
        /// </summary>
        public long node_time { get; set; }
        public decimal node_cost { get; set; }
        public int node_operator { get; set; }
        public string node_operator_name { get; set; }
        public string machine_name { get; set; }
        public int machine { get; set; }
        public int id { get; set; }

    }
}
