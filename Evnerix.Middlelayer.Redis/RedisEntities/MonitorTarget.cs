/*
 * Names a project, company and machine id together with the spindles, program numbers and tools to
 * watch, each list holding strings. The list members use the same keys as Monitor, so code reading
 * either type finds them under spindleID, programNum and toolNum.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    [DataContract]
    public class MonitorTarget : RedisEntityBase
    {
        /// <summary>
        /// 项目唯一标识
        /// </summary>
        [DataMember(Name = "projectID")]
        public int ProjectId { get; set; }

        /// <summary>
        /// 公司唯一标识
        /// </summary>
        [DataMember(Name = "companyID")]
        public int CompanyId { get; set; }

        /// <summary>
        /// 机台唯一标识
        /// </summary>
        [DataMember(Name = "machineID")]
        public int MachineId { get; set; }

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
        /// Creates the three lists empty. The integer ids need no setup, since they default to 0.
        /// </summary>
        public MonitorTarget()
        {
            Splindles = new List<string>();
            ProgramNumbers = new List<string>();
            Tools = new List<string>();
        }
    }
}
