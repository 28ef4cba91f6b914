/*
 * Defines two repair bodies. The first raises a repair for a machine with fault ids, offline
 * status, remark, images, work order and exception id. The second gives feedback on an existing
 * repair identified by repairid.
 */
namespace Evnerix.Middlelayer.TpmRepository.Request
{
    public class RequestSubmitRepair
    {
        public int machineid { get; set; }
        public int faultid { get; set; }
        public int real_faultid { get; set; }
        public int offlinestatus { get; set; }
        public string remark { get; set; }
        public string images { get; set; }

        public string work_order { get; set; }
        
        public int expection_id { get; set; }
    }
    public class RequestSubmitRepairFeedback
    {
        /// <summary>
        /// Set explicitly to 0, the same as the int default, so an omitted machineid reads as 0
        /// either way.
        /// </summary>
        public int machineid { get; set; } = 0;
        /// <summary>
        /// 维修人ID(逗号分隔）
        /// </summary>
        public string add_repairmid { get; set; }
        public int repairid { get; set; }
        /// <summary>
        /// 故障描述
        /// </summary>
        public string fault_description { get; set; }

        /// <summary>
        /// 维修处理
        /// </summary>
        public string repair_process { get; set; }
        public string repair_remark { get; set; }
        /// <summary>
        /// 维修结果图片
        /// </summary>
        public string fault_desc_img { get; set; }
        /// <summary>
        /// real_faultid is an int here, while the record request in RequestRepairManage.cs keeps a
        /// string real_faultid_desc instead.
        /// </summary>
        public int real_faultid { get; set; }

        /// <summary>
        /// 1补充 其他新增维修记录
        /// </summary>
        public int edit_repair { get; set; }
        /// <summary>
        /// cost is kept as a string, the same as in RequestAddFeedBack.
        /// </summary>
        public string cost { get; set; }
    }
}
