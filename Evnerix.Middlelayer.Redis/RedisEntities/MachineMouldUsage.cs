/*
 * Holds mould usage as an integer count and two times kept as strings. It matches MouldUsageData
 * member for member and key for key, but does not derive from RedisEntityBase.
 */
using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    [DataContract]
    public class MachineMouldUsage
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
