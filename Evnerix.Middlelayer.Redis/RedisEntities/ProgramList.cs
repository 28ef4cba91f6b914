/*
 * Describes one program report: time, machine id, main and sub program numbers, spindle, tool and
 * an integer state, each read under a short key. ChangeTime is a string here, although
 * ChangeToolsRecord reads the same t key as an int.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// The tool name comes from the key tn, not from tool as in ChangeToolsRecord and
    /// RatedLifeConfig, so those payload shapes do not share this field.
    /// </summary>
    [DataContract]
    public class ProgramList : RedisEntityBase
    {
        /// <summary>
        /// T
        /// 上报数据的时间
        /// 1918490360
        /// </summary>
        [DataMember(Name = "t")]
        public string ChangeTime { get; set; }

        /// <summary>
        /// 唯一标识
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
        /// 主轴
        /// </summary>
        [DataMember(Name = "spindle")]
        public string SpindleName { get; set; }

        /// <summary>
        /// 刀具名
        /// </summary>
        [DataMember(Name = "tn")]
        public string ToolName { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [DataMember(Name = "pst")]
        public int ProgramState { get; set; }

    }
}
