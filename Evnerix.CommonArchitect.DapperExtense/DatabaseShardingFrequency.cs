namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 数据库分表频率
    /// </summary>
    public enum DatabaseShardingFrequency
    {
        /// <summary>
        /// 意外
        /// </summary>
        Accident = -1,
        /// <summary>
        /// 每天
        /// </summary>
        Day = 1,

        /// <summary>
        /// 每周
        /// </summary>
        Week = 7,

        /// <summary>
        /// 没两天
        /// </summary>
        TwoDay = 2,

        /// <summary>
        /// 每三天
        /// </summary>
        ThreeDay = 3,

        /// <summary>
        /// 每个月
        /// </summary>
        Month = 30,

        /// <summary>
        /// 每两个月 
        /// </summary>
        TwoMonth = 60,

        /// <summary>
        /// 每三个月
        /// </summary>
        ThreeMonth = 90,

        /// <summary>
        /// 每半年
        /// </summary>
        HalfYear = 180,

        /// <summary>
        /// 每年
        /// </summary>
        Year = 365
    }
}
