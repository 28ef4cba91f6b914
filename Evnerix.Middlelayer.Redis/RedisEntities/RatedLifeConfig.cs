using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// A negative RatedLife means no limit, so check the sign before any remaining-life
    /// calculation. The unit depends on type, with type 1 in seconds.
    /// </summary>
    [DataContract]
    public class RatedLifeConfig : RedisEntityBase
    {
        /// <summary>
        /// 额定寿命(<0时,表示无限制)
        /// </summary>
        [DataMember(Name = "life")]
        public int RatedLife { get; set; }

        /// <summary>
        /// 机台名称
        /// </summary>
        [DataMember(Name = "machine")]
        public int MachineId { get; set; }

        /// <summary>
        /// 程序名
        /// </summary>
        [DataMember(Name = "pn")]
        public string ProgramNo { get; set; }

        /// <summary>
        /// 主轴名
        /// </summary>
        [DataMember(Name = "spindle")]
        public string SpindleName { get; set; }

        /// <summary>
        /// 子程序名
        /// </summary>
        [DataMember(Name = "spn")]
        public string SubProgramNo { get; set; }

        /// <summary>
        /// 刀具名
        /// </summary>
        [DataMember(Name = "tool")]
        public string ToolName { get; set; }

        /// <summary>
        /// 刀具ID(1-8)
        /// </summary>
        [DataMember(Name = "toolid")]
        public int Toolid { get; set; }

        /// <summary>
        /// 额定寿命类型（1-时间额定寿命，2-次数额定寿命, 3-虚拟额定寿命)
        /// 时间额定寿命单位s
        /// </summary>
        [DataMember(Name = "type")]
        public int type { get; set; }

        /// <summary>
        /// 额定使用比率
        /// </summary>
        [DataMember(Name = "ratio")]
        public double Ratio { get; set; }

    }
}
