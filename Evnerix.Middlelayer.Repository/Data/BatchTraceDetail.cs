namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 批次追溯详情
    /// </summary>
    public class BatchTraceDetail : EntityBase
    {
        /// <summary>
        /// 工序Id
        /// </summary>
        public string line { get; set; }
        /// <summary>
        /// 工序名称
        /// </summary>
        public  string line_value { get; set; }
        /// <summary>
        /// 工作站Id
        /// </summary>
        public string station { get; set; }
        /// <summary>
        /// 工作站名称
        /// </summary>
        public string station_value { get; set; }
        /// <summary>
        /// 产品Id
        /// </summary>
        public string item { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string item_value { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int qty { get; set; }
        /// <summary>
        /// 条码Id
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 条码值
        /// </summary>
        public string uid_value { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public  string transdatetime { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public  string begindatetime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public  string enddatetime { get; set; }
    }
}
