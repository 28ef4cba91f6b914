/*
 * Lists spindles, program numbers and tools as strings under the keys spindleID, programNum and
 * toolNum. MonitorTarget uses the same keys beside its project, company and machine ids.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// 监视
    /// </summary>
    [DataContract]
    public class Monitor : RedisEntityBase
    {
        /// <summary>
        /// 主轴
        /// </summary>
        [DataMember(Name = "spindleID")]
        public List<string> Splindles { get; set; }

        /// <summary>
        /// 加工程序
        /// </summary>
        [DataMember(Name = "programNum")]
        public List<string> ProgramNumbers { get; set; }

        /// <summary>
        /// 刀具
        /// </summary>
        [DataMember(Name = "toolNum")]
        public List<string> Tools { get; set; }

        /// <summary>
        /// Starts all three lists empty so callers can Add at once. A setter can still replace any
        /// of them with null.
        /// </summary>
        public Monitor()
        {
            Splindles = new List<string>();
            ProgramNumbers = new List<string>();
            Tools = new List<string>();
        }
    }
}
