using System;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 数据库分表类型
    /// </summary>
    public enum DatabaseShardingEnum
    {
        /// <summary>
        /// 时间分表
        /// </summary>
        DateSharding,

        /// <summary>
        /// hash分表
        /// </summary>
        HashSharding,

        /// <summary>
        /// 范围分表
        /// </summary>
        Range,

        /// <summary>
        /// 列表分表
        /// </summary>
        List
    }
}
