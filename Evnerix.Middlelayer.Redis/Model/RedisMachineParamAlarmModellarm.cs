namespace Evnerix.Middlelayer.Redis.Model
{
    /// <summary>
    /// All the limits are strings. The two feed_amount limits default to empty, and the others
    /// default to null.
    /// </summary>
    public class RedisMachineParamAlarmModellarm
    {
        /// <summary>
        ///项目id
        /// </summary>
        public int project_id { get; set; }

        /// <summary>
        ///机台id
        /// </summary>
        public int machine_id { get; set; }

        /// <summary>
        ///产品id
        /// </summary>
        public int product_id { get; set; }

        /// <summary>
        ///产品允许最大轴负载
        /// </summary>
        public string axis_speed_top { get; set; }

        /// <summary>
        ///产品允许最小轴负载
        /// </summary>
        public string axis_speed_low { get; set; }

        /// <summary>
        ///产品允许最大主轴负载
        /// </summary>
        public string axis_rate_top { get; set; }

        /// <summary>
        ///产品允许最小主轴负载
        /// </summary>
        public string axis_rate_low { get; set; }

        /// <summary>
        ///产品允许最大进给速度
        /// </summary>
        public string feed_rate_top { get; set; }

        /// <summary>
        ///产品允许最小进给速度
        /// </summary>
        public string feed_rate_low { get; set; }

        /// <summary>
        ///产品允许最大进刀量
        /// </summary>
        public string feed_amount_top { get; set; } = string.Empty;

        /// <summary>
        ///产品允许最小进刀量
        /// </summary>
        public string feed_amount_low { get; set; } = string.Empty;
    }
}
