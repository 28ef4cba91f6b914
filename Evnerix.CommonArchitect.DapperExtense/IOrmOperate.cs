using System;
using System.Collections.Generic;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// Database operations over read and write databases. A null isWriteDb presumably defers to
    /// ZuseDbContext.IsDefaultUseWriteDb.
    /// </summary>
    public interface IOrmOperate : IDisposable
    {
        #region "删除方法"
        /// <summary>
        /// 逻辑删除,传入整个实体，逻辑删除 是逻辑删除列被如数到实体中，实体做成这样的类，其存在一个逻辑删除字段
        /// 其实现是查询数据库，将取出来的数据强制转换成接口类型，然后取出逻辑删除字段，直接将其改为1，传入
        /// 实体更新到实体中，注意由于其分表本身跨库更新，所以也无法进行事务，故只是调用他
        /// 好处是不用每个实体都写一次逻辑删除
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        /// <returns></returns>
        bool LogicalDeleteById<T>(object id);
        /// <summary>
        /// 逻辑删除，在按比例分库中，用户id更换数据库，还可以删除
        /// 己方数据库后，将取出放入插入到另一个数据库，其跨库无法进行事务！！
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enti"></param>
        /// <returns></returns>
        bool LogicalDeleteEntity<T>(T enti);

        /// <summary>
        /// 根据指定id进行删除
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        /// <returns></returns>
        bool DeleteById<T>(object id);

        /// <summary>
        /// 传入实体进行删除
        /// 1、默认情况下存在就删除
        /// 2、如果指定了特定key，获取其key，根据key进行删除某条记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        bool DeleteEntity<T>(T entity);
        /// <summary>
        /// Bulk delete counterpart of DeleteEntity.
        /// </summary>
        bool DeleteEntities<T>(IList<T> entities);

        #endregion


        #region "获取方法"

        /// <summary>
        /// 获取实体根据指定主键
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        /// <returns></returns>
        T GetEntityById<T>(object id,bool? isWriteDb = null);
        /// <summary>
        /// 根据实体中的主键获取实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enti"></param>
        /// <returns></returns>
        T GetEntityByIds<T>(T enti,bool? isWriteDb);
        /// <summary>
        /// 根据条件获取实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="specification"></param>
        /// <returns></returns>
        T GetEntity<T>(ISpecification specification,bool? isWriteDb = null);

        /// <summary>
        /// 获取实体列表数据
        /// 如果是日期索引会自动形成跨表，使用joint属性分开 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="specification"></param>
        /// <returns></returns>
        IList<T> GetEntities<T>(ISpecification specification,bool? isWriteDb = null);

        /// <summary>
        /// 根据搜索条件。只查询指定列名称，搜索条件通过isWriteDb 表示查询写库数据、 status:1 表示查询逻辑可用数据,服务端强制生成默认条件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlColumns"></param>
        /// <param name="isWriteDb"></param>
        /// <returns></returns>
        IList<T> GetEntities<T>(IDictionary<string,object> sqlColumns ,bool? isWriteDb);

        /// <summary>
        /// 获取分页数据，注意返回值只有一个PageContent实体,其中page是搜索条件类的属性值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="specification"></param>
        /// <returns></returns>
        PageContent<T> GetPageContents<T>(ISpecification specification,bool? isWriteDb = null);

        /// <summary>
        /// 获取总数目
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="specification">具体的查询条件</param>
        /// <returns></returns>
        int GetCounts<T>(ISpecification specification,bool? isWriteDb);

        #endregion


        #region "更新方法"
        /// <summary>
        /// 插入实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        bool InsertEntity<T>(T entity);
        /// <summary>
        /// 批量插入方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entities"></param>
        /// <returns></returns>
        bool InsertEntities<T>(List<T> entities);

        /// <summary>
        /// 对实体进行插入操作，如果是整数返回插入行主键,如果使用雪花算法返回ID，如果是分表插入中途插入，则返回所在分表的最大ID
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertEntityWithMaxId<T>(T entity);
        /// <summary>
        /// 适用于指定主键的情况，其主键为guid或是雪花算法，取出主键后，强制类型转换成U类型并返回
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="U"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        U InsertEntityWithMaxId<T, U>(T entity);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        bool UpdateEntity<T>(T entity);

        /// <summary>
        /// 多实体批量更新
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entities"></param>
        /// <returns></returns>
        bool UpdateEntities<T>(IList<T> entities);


        #endregion

        #region "sql执行方法"
        /// <summary>
        /// 直接执行sql语句，select语句返回行表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <returns></returns>
        IList<T> GetEntities<T>(string sql,bool? isWriteDb);

        /// <summary>
        ///  执行sql语句，如果是插入，更新，删除语句，那么返回的是影响行数目
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        int SqlCommand(string sql,bool? isWriteDb);
        /// <summary>
        /// 返回DBNULL转发成的值类型 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <returns></returns>
        T SqlCommand<T>(string sql,bool? isWriteDb);
        #endregion

    }
}
