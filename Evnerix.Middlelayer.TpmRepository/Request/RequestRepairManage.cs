using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    public class RequestAddRepairRecord
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public string machineid { get; set; }
        /// <summary>
        /// 报修时间
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 接单时间
        /// </summary>
        public string taketime { get; set; }
        /// <summary>
        /// 登记人
        /// </summary>
        public string mid { get; set; }
        /// <summary>
        /// 维修时间
        /// </summary>
        public string repairtime { get; set; }

        /// <summary>
        /// 登记人新增
        /// </summary>
        public string signmid { get; set; }

        /// <summary>
        /// 验收人
        /// </summary>
        public string checkmid { get; set; }
        /// <summary>
        /// 维修人
        /// </summary>
        public string repairmid { get; set; }
        /// <summary>
        /// 故障内容或现象
        /// </summary>
        public string faultcontent_id { get; set; }

        /// <summary>
        /// 报修描述 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 是否离线生产
        /// </summary>
        public string offlinestatus { get; set; }

        /// <summary>
        /// 维修过程
        /// </summary>
        public string repair_process { get; set; }
        /// <summary>
        /// 异常原因
        /// </summary>
        public string fault_description { get; set; }
        /// <summary>
        /// 根本故障现象
        /// </summary>
        public string real_faultid_desc { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string repair_remark { get; set; }

        /// <summary>
        /// This is the only member in Pascal case. Serializers that match names case-sensitively
        /// will expect exactly this spelling.
        /// </summary>
        public string SparepartOut { get; set; }

        /// <summary>
        /// 故障类型ID
        /// </summary>
        public string faultid { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string images { get; set; }

        /// <summary>
        /// 维修结果图片
        /// </summary>
        public string fault_desc_img { get; set; }
    }

    /// <summary>
    /// This inherits every field of the add request and adds only the record id, so both requests
    /// keep the same shape.
    /// </summary>
    public class RequestEditRepairInfo : RequestAddRepairRecord
    {
        /// <summary>
        /// 报修ID
        /// </summary>
        public int id { get; set; }
    }
}
