using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// 机床刀位，程序周期使用
    /// </summary>
    [DataContract]
    public class ToolMachineCycleUsage : RedisEntityBase
    {
        /// <summary>
        /// 产品习惯周期使用
        /// </summary>
        [DataMember(Name = "changeTime")]
        public string changeTime { get; set; }
        /// <summary>
        /// 机台周期使用
        /// </summary>
        [DataMember(Name = "cycleTime")]
        public int cycleTime { get; set; }
        /// <summary>
        /// 最后一次使用时间
        /// </summary>
        [DataMember(Name = "lastTime")]
        public string lastTime { get; set; }
        /// <summary>
        /// 机床名
        /// </summary>
        [DataMember(Name = "machine")]
        public string machine { get; set; }
        /// <summary>
        /// 机床程序
        /// </summary>
        [DataMember(Name = "pn")]
        public string pn { get; set; }
        /// <summary>
        /// 主轴
        /// </summary>
        [DataMember(Name = "spindle")]
        public int spindle { get; set; }
        /// <summary>
        /// 机床子程序
        /// </summary>
        [DataMember(Name = "spn")]
        public string spn { get; set; }
        /// <summary>
        /// 刀具id
        /// </summary>
        [DataMember(Name = "tool")]
        public int tool { get; set; }
        /// <summary>
        /// 使用
        /// </summary>
        [DataMember(Name = "usage")]
        public int usage { get; set; }
        /// <summary>
        /// 额定时间
        /// </summary>
        [DataMember(Name = "tl")]
        public int tl { get; set; }
        /// <summary>
        /// 寿命剩余额
        /// </summary>
        [DataMember(Name = "tc")]
        public int tc { get; set; }
        /// <summary>
        /// 换刀报警周期
        /// </summary>
        [DataMember(Name = "alarm")]
        public int alarm { get; set; }
    }
}
