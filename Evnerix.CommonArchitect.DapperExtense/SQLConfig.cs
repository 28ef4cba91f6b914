namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DatabaseType
    {
        /// <summary>
        /// Member names are lowercase, unlike other enums here.
        /// </summary>
        mysql,
        oracle,
        sqlserver
    }

    /// <summary>
    /// 分区 类型
    /// </summary>
    public enum DatabaseShardingEnum
    {
        /// <summary>
        /// 日期
        /// </summary>
        DateSharding,
        /// <summary>
        /// 生成哈希值
        /// </summary>
        HashSharding,
        /// <summary>
        /// 自定义方法进行分区
        /// </summary>
        CustomSharding,

    }

    public enum ClientEnv
    {
        Alpha,
        Beta,
        RC,
        Stable
    }

    /// <summary>
    /// 分区频度 枚举，可以是 一周，一个月，三个月，半年，一年 
    /// </summary>
    public enum DatabaseShardingFrequency
    {
        Day = 1,
        TwoDay = 2,
        ThreeDay = 3,
        Week = 7,
        Month = 30,
        TwoMonth = 60,
        ThreeMonth = 90,
        HalfYear = 180,
        Year = 365
    }
}
