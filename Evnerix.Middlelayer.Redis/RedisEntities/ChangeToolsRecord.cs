using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// Under DataContract, only members marked DataMember are serialized, and they use the short
    /// wire names rather than the property names.
    /// </summary>
    [DataContract]
    public class ChangeToolsRecord : RedisEntityBase
    {
        /// <summary>
        /// 机台唯一标识
        /// </summary>
        [DataMember(Name = "mn")]
        public int MachineId { get; set; }

        /// <summary>
        /// Unix时间戳
        /// precise to seconds
        /// 1887583720
        /// </summary>
        [DataMember(Name = "t")]
        public int ChangeTime { get; set; }

        /// <summary>
        /// 额定寿命
        /// </summary>
        [DataMember(Name = "CCCount")]
        public int RatedLife { get; set; }

        /// <summary>
        /// 主轴
        /// </summary>
        [DataMember(Name = "spindle")]
        public string SpindleName { get; set; }

        /// <summary>
        /// 刀具名
        /// </summary>
        [DataMember(Name = "tool")]
        public string ToolName { get; set; }

        /// <summary>
        /// 程序号
        /// </summary>
        [DataMember(Name = "pn")]
        public string ProgramNo { get; set; }

        /// <summary>
        /// 原因
        /// </summary>
        [DataMember(Name = "reason")]
        public string Reason { get; set; }

        /// <summary>
        /// 刀具实际寿命
        /// </summary>
        [DataMember(Name = "actual_t")]
        public string actual_t { get; set; }
        /// <summary>
        /// 建立时间
        /// </summary>
        [DataMember(Name = "Create_t")]
        public string Create_t { get; set; }
    }
}
