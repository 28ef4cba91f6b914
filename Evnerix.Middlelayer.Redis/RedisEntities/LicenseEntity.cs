/*
 * Ties a license string to the cid and pid values, serialized under the keys cid, pid and license.
 */
using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// 公司ID对应的项目所对应的授权信息
    /// </summary>
    [DataContract]
    public class LicenseEntity : RedisEntityBase
    {
        [DataMember(Name = "cid")]
        public int Cid { get; set; }

        [DataMember(Name = "pid")]
        public int Pid { get; set; }

        [DataMember(Name = "license")]
        public string License { get; set; }
    }
}
