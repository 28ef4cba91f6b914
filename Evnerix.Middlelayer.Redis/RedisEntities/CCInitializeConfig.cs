/*
 * Carries an initialization setting as seven values: the integers pn, spindleID, mode and
 * tnFilter, the doubles fro and sro, and a long time. Every DataMember name equals its property
 * name, so the serialized keys match the properties.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    public class CCInitializeConfig : RedisEntityBase
    {
        [DataMember(Name = "pn")]
        public int pn { get; set; }

        [DataMember(Name = "spindleID")]
        public int spindleID { get; set; }

        [DataMember(Name = "mode")]
        public int mode { get; set; }

        [DataMember(Name = "tnFilter")]
        public int tnFilter { get; set; }

        [DataMember(Name = "fro")]
        public double fro { get; set; }

        [DataMember(Name = "sro")]
        public double sro { get; set; }

        [DataMember(Name = "time")]
        public long time { get; set; }
    }
}
