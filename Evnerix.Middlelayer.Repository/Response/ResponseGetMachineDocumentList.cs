/*
 * Carries one machine document entry: its name and numbered type with a type name, machine life,
 * user, amount, time text, remark and link, plus the machine and machine type it belongs to.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetMachineDocumentList
    {
        public int id { get; set; }

        /// <summary>
        /// 文档名称
        /// </summary>
        public string doc_name { get; set; }
        /// <summary>
        /// 1购买资料夹
        /// 2厂商文件
        /// 3机台使用说明
        /// 4机械结构图
        /// 5机台安规文件
        /// 6GRR说明
        /// 7更多设备档案
        /// </summary>
        public int doc_type { get; set; }

        public string doc_type_name { get; set; }

        public int machine_life { get; set; }

        public string user_name { get; set; }

        public string amount { get; set; }

        public string time { get; set; }

        public string remark { get; set; }

        public string url { get; set; }

        public int machine_id { get; set; }

        /// <summary>
        /// Defaults to an empty string rather than null when no machine name is set.
        /// </summary>
        public string machine_name { get; set; } = string.Empty;

        public int machineType_id { get; set; }

        public int create_time { get; set; }
    }
}
