/*
 * Builds the repair-app submission data as a tree. The machine and location strings sit at the
 * top, then fault types, each holding its fault contents. Every field starts as an empty string,
 * zero or an empty list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// 报修APP工单提交页
    /// </summary>
    public class ResponseRepairIndex
    {
        /// <summary>
        /// 维修机台
        /// </summary>
        public string machinename { get; set; } = string.Empty;

        /// <summary>
        /// 故障位置
        /// </summary>
        public string location { get; set; } = string.Empty;

        /// <summary>
        /// Starts empty, so a machine with no fault types reads as an empty list rather than null.
        /// </summary>
        public List<FaultTypeModel> FaultList { get; set; } = new List<FaultTypeModel>();
    }

    public class FaultTypeModel
    {
        /// <summary>
        /// 故障类型
        /// </summary>
        public string faulttype { get; set; } = string.Empty;
        public int faultid { get; set; } = 0;

        /// <summary>
        /// 故障内容
        /// </summary>
        public List<FaultContentModel> faultcontentlist { get; set; } = new List<FaultContentModel>();
    }

    public class FaultContentModel
    {
        /// <summary>
        /// 故障内容
        /// </summary>
        public string faultcontent { get; set; } = string.Empty;

        /// <summary>
        /// 故障内容id
        /// </summary>
        public int faultcontentid { get; set; } = 0;
    }
}
