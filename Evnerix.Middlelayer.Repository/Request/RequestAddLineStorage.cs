namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Body for adding line-side storage. All network and printer settings are free-form strings
    /// and are not validated here.
    /// </summary>
    public class RequestAddLineStorage
    {
        /// <summary>
        /// 工段ID
        /// </summary>
        public int sectionId { get; set; }

        /// <summary>
        /// 线边库名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 线边库编码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// ip地址
        /// </summary>
        public string ipaddress { get; set; }

        /// <summary>
        /// mac地址
        /// </summary>
        public string macaddress { get; set; }

        /// <summary>
        /// 连接车间端口
        /// </summary>
        public string com_port { get; set; }

        /// <summary>
        /// 打印机类型
        /// </summary>
        public string print_category { get; set; }

        /// <summary>
        /// 打印机连接端口
        /// </summary>
        public string print_port { get; set; }
    }
}
