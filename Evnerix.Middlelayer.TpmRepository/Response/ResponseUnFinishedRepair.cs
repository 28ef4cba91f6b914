/*
 * Response shapes for repair records. One is a detailed unfinished-repair row with fault, process
 * and reporter text. The other is a compact row of machine, time, type name and duration used when
 * listing all repairs.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    public class ResponseUnFinishedRepair
    {

        public int id { get; set; }
        public int status { get; set; }



        /// <summary>
        /// 位置
        /// </summary>
        public string location { get; set; }
        /// <summary>
        /// 故障类型
        /// </summary>
        public string faulttype { get; set; }
        /// <summary>
        /// 故障内容
        /// </summary>
        public string faultcontent { get; set; }
        /// <summary>
        /// 期待完成时间
        /// </summary>
        public int expection { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 故障详情
        /// </summary>
        public string fault_description { get; set; }
        /// <summary>
        /// 维修过程
        /// </summary>
        public string repair_process { get; set; }
        public string real_faultid_desc { get; set; }
        /// <summary>
        /// 领用备件名称和数量
        /// </summary>
        public string sparepart_number { get; set; }


        /// <summary>
        /// An int, while createtimeformat holds a display string; the class does not keep them in
        /// step, so the sender fills both.
        /// </summary>
        public int createtime { get; set; }


        public string createtimeformat { get; set; }
        public string reportname { get; set; }

        /// <summary>
        /// 是否久修
        /// </summary>
        public int haslong { get; set; }
        /// <summary>
        /// 机台id
        /// </summary>
        public int machineId { get; set; }
        /// <summary>
        /// Set apart from machineId; the class does not look one up from the other.
        /// </summary>
        public string machinename { get; set; }


        /// <summary>
        /// spare and sparepart_number are separate strings; neither is derived from the other.
        /// </summary>
        public string spare { get; set; }
    }

    public class ResponseAllRepairs
    {
        public int machineId { get; set; }

        public int create_time { get; set; }

        public string type_name { get; set; }

        /// <summary>
        /// An int with no unit fixed here.
        /// </summary>
        public int repirtime { get; set; }

        public int expection_id { get; set; }
    }

}
