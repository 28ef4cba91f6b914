/*
 * Records mould usage as a count plus change and last-unload times held as strings, under the keys
 * usage, changeTime and lastTime. It is the RedisEntityBase-derived twin of MachineMouldUsage.
 */
using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    [DataContract]
    public class MouldUsageData : RedisEntityBase
    {
        /// <summary>
        /// 模具使用次数
        /// </summary>
        [DataMember(Name = "usage")]
        public int usage { get; set; }
        /// <summary>
        /// 模具更换时间
        /// </summary>
        [DataMember(Name = "changeTime")]
        public string changeTime { get; set; }
        /// <summary>
        /// 模具最后卸载时间
        /// </summary>
        [DataMember(Name = "lastTime")]
        public string lastTime { get; set; }
    }
}
