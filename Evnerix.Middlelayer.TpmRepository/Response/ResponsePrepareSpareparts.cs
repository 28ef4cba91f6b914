namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// 绘制状态表格
    /// </summary>
    public class ResponsePrepareSpareparts
    {
        /// <summary>
        /// Spare part id and its name.
        /// </summary>
        public int sparepartid { get; set; }
        public string name { get; set; }

        /// <summary>
        /// 原厂备件1，或者通用备件2
        /// </summary>
        public int is_replace { get; set; }

        /// <summary>
        /// 申请数量- 从当前设备备件记录里面获取 计算出来的
        /// </summary>

        public int apply_count { get; set; }

        /// <summary>
        /// 当前库存
        /// </summary>
        public int sku { get; set; }
        /// <summary>
        /// Storage location and part code.
        /// </summary>
        public string location { get; set; }
        public string code { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string qrcode { get; set; }
    }
}
