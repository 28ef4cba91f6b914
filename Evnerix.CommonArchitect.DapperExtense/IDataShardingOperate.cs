using System;
using System.Data;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 分区配置传入规则
    /// </summary>
    public interface IDataShardingOperate
    {
        /// <summary>
        /// Connection settings and factory used to open the chosen shard.
        /// </summary>
        CqrsDbConfig DataBaseInfo { get; set; }

        Func<string, IDbConnection> ConnectFunc { get; set; }

        /// <summary>
        /// 根据不使用的分区策略不同，可以传入指定对象也可以是指定对象中的任何一个值
        /// </summary>
        /// <returns></returns>
        string GetSqlConn();

        /// <summary>
        /// 一个实体插入可能包含多个表，比如插入日志  或是在master库中添加用户记录，所有的插入表名称索引三都保存在list中，根据list中间的表名称得到对应的 链接
        /// 查询则是静态查询，直接查询固定库   根据某个字段eg：uid，生成索引进行查询
        /// 插入按照索引统一拼接数据源
        /// 实现者需要继承，可以通过扩展方法，获取list，也可以对list扩展进行选择性插入
        /// </summary>
        /// <returns></returns>
        string GetOperateTableName();
        /// <summary>
        /// The tables a query reads, possibly several when the data is sharded.
        /// </summary>
        string[] GetSelectTableNames();

    }
}
