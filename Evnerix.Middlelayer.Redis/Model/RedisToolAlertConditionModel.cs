namespace Evnerix.Middlelayer.Redis.Model
{
    /// <summary>
    /// 刀具报警
    /// </summary>
    public  class RedisToolAlertConditionModel
    {
        /// <summary>
        /// Condition_param and condition_type are bare integers whose meaning is not defined here.
        /// Createtime is an int.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 刀具ID
        /// </summary>
        public int cutterlocationid { get; set; }
        /// <summary>
        /// 报警参数
        /// </summary>
        public int condition_param { get; set; }
        /// <summary>
        /// 告警类型
        /// </summary>
        public int condition_type { get; set; }
        /// <summary>
        /// 是否开启
        /// </summary>
        public int is_open { get; set; }
        /// <summary>
        /// M
        /// </summary>
        public double m { get; set; }
        /// <summary>
        /// K
        /// </summary>
        public double k { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public int createtime { get; set; }
    }
}
