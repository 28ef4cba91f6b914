using Evnerix.CommonArchitect.DapperExtense;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.DapperExtense.MysqlHelper
{
    /// <summary>
    ///     数据访问器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SqlHelper<T> : IDisposable where T : class
    {
        private IOrmOperate dbInstance;
        public SqlHelper(IOrmOperate dbIns)
        {
            dbInstance = dbIns;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddItem(T item)
        {
            return dbInstance.InsertEntity(item);
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public bool AddItems(List<T> items)
        {
            return dbInstance.InsertEntities(items);
        }
        /// <summary>
        /// 删除指定ID的数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DelItem(string id)
        {
            // The id is passed as a string, whatever the key type of T.
            return dbInstance.DeleteById<T>(id);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public bool DelItems(List<T> items)
        {
            return dbInstance.DeleteEntities(items);
        }

        /// <summary>
        /// 通过自定义条件查询列表
        /// </summary>
        /// <param name="spec"></param>
        /// <returns></returns>
        public List<T> FindByConditions(ISpecification spec)
        {
            // Copies the result into a new list, so callers can modify it without touching the
            // source sequence.
            return dbInstance.GetEntities<T>(spec).ToList();
        }

        /// <summary>
        /// 通过条件查询第一行数据
        /// </summary>
        /// <param name="spec"></param>
        /// <returns></returns>
        public T GetFirstByConditions(ISpecification spec)
        {
            return dbInstance.GetEntity<T>(spec);
        }

        /// <summary>
        /// 查询指定ID的数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T GetItemById(string id)
        {
            return dbInstance.GetEntityById<T>(id);
        }

        /// <summary>
        /// 通过条件返回分页数据
        /// </summary>
        public PageContent<T> GetPageContentByConditions(ISpecification spec)
        {
            return dbInstance.GetPageContents<T>(spec);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool UpdateItem(T item)
        {
            return dbInstance.UpdateEntity(item);
        }


        /// <summary>
        /// 执行SQL，并返回受影响的行数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="isWrite"></param>
        /// <returns>影响行数</returns>
        public int ExecCommand(string sql, bool isWrite = true)
        {
            return dbInstance.SqlCommand(sql, isWrite);
        }

        /// <summary>
        /// 执行SQL，并返回受影响的行数、并且返回第一行第一列的序列化对象
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="isWrite"></param>
        /// <returns>第一行第一列的序列化对象</returns>
        public T ExecCommandAndRetFirst(string sql, bool isWrite = true)
        {
            return dbInstance.SqlCommand<T>(sql, isWrite);
        }

        /// <summary>
        /// SQL语句返回对象列表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="isWrite"></param>
        /// <returns>对象</returns>
        public IList<T> GetEntitieBySql(string sql,bool isWrite=true) 
        {
            return dbInstance.GetEntities<T>(sql, isWrite);
        }

        #region 释放资源
        /// <summary>
        /// The field is set to null after the first call, so a second Dispose does nothing. Any
        /// other call after Dispose throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            if (dbInstance != null)
            {
                dbInstance.Dispose();
                dbInstance = null;
            }
        }
        #endregion

    }
}
