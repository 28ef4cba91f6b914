namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// 警告备件列表展示类
    /// </summary>
    public class RsponseAlarmSparepart
    {
        /// <summary>
        /// 备件主键ID
        /// </summary>
        public int id { get; set; }


        /// <summary>
        /// 备件编码
        /// </summary>
        public string title { get; set; }


        /// <summary>
        /// 备件类型名称
        /// </summary>
        public string typename { get; set; }


        /// <summary>
        /// 存放仓库
        /// </summary>
        public string warehouse { get; set; }

        /// <summary>
        /// Current stock with its lower and upper limits, from which the alarm state can be judged.
        /// </summary>
        public int sku { get; set; }

        public int mini_sku { get; set; }

        public int max_sku { get; set; }
    }
}
