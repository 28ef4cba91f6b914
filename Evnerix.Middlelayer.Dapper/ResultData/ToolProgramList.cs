/*
 * Records one tool change on a machine: the change time, the main and sub program numbers, the
 * spindle and the tool. Each property carries a DataMember name with a short key (t, mn, pn, spn,
 * spindle, tn) for serializers that honour that attribute.
 */
using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    /// <summary>
    /// The short DataMember names match the keys used by CNCElcTempHum, where the machine is mn and
    /// the time is t.
    /// </summary>
    public class ToolProgramList : ResultEntityBase
    {
        /// <summary>
        /// 换刀时间
        /// </summary>
        [DataMember(Name = "t")]
        public string ChangeTime { get; set; }

        /// <summary>
        /// 机床ID
        /// </summary>
        [DataMember(Name = "mn")]
        public int MachineId { get; set; }

        /// <summary>
        /// 主程序号
        /// </summary>
        [DataMember(Name = "pn")]
        public string ProgramNo { get; set; }

        /// <summary>
        /// 子程序号
        /// </summary>
        [DataMember(Name = "spn")]
        public string SubProgramNo { get; set; }

        /// <summary>
        /// 主轴名称
        /// </summary>
        [DataMember(Name = "spindle")]
        public string SpindleName { get; set; }

        /// <summary>
        /// 刀号
        /// </summary>
        [DataMember(Name = "tn")]
        public string ToolName { get; set; }
    }
}
