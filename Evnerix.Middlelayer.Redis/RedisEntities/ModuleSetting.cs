/*
 * Pairs cid and pid with a module string. The property is named Modules but serializes under the
 * key module.
 */
using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// 模块配置
    /// </summary>
    [DataContract]
    public class ModuleSetting : RedisEntityBase
    {
        [DataMember(Name = "cid")]
        public int Cid { get; set; }

        [DataMember(Name = "pid")]
        public int Pid { get; set; }

        [DataMember(Name = "module")]
        public string Modules { get; set; }
    }
}
