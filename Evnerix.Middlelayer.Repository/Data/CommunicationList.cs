/*
 * Plain row for one machine's communication signal settings, with machine, spindle and section
 * details carried alongside; it holds no logic.
 */
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Entities;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 机床通讯信号
    /// </summary>
    public class CommunicationList {
        public int id { get; set; }
        public int mid { get; set; }
        //指示灯
        public int lamp { get; set; }=0;
        //报警弹窗
        public int alarmDialog { get; set; } = 0;
        //pmc控制
        public int pmcControl { get; set; } = 0;

        public string spindle { get; set; }
        public string tn { get; set; }
        public string pn { get; set; }
        public string value { get; set; }
        /// <summary>
        /// projectid and status are nullable, so a missing value stays null rather than reading as
        /// 0, unlike the three flags above.
        /// </summary>
        public int? projectid { get; set; }
        public int? status { get; set; }
        /// <summary>
        /// 主轴名
        /// </summary>
        public string spindleName { get; set; }
        public string machineName { get; set; }
        public string machineCode { get;set; }
        public int spindleid { get; set; }
        public string section_dsc { get; set; }
    }
}
