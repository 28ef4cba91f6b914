/*
 * Declares the generic data access contract that every repository in this part inherits: insert,
 * delete, update and lookup for one entity type. Each method except ExecSqlCommond comes as a
 * blocking call and a Task-returning twin. Lookups take either a key object or a LINQ expression.
 * List queries hand back IQueryable, so the caller can keep composing them, and the paged variants
 * return one page plus a total count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Evnerix.Middlelayer.Repository.Paged;

namespace Evnerix.Middlelayer.Repository
{
    /// <summary>
    /// 泛型仓储接口（RepositoryBase 的公开方法）
    /// </summary>
    public interface IRepositoryBase<TEntity> where TEntity : EntityBase
    {
        void Insert(TEntity entity);
        Task InsertAsync(TEntity entity);
        void Insert(IEnumerable<TEntity> entities);
        Task InsertAsync(IEnumerable<TEntity> entities);
        /// <summary>
        /// Keys are typed as object, so a key of the wrong type is not caught at compile time.
        /// </summary>
        void Delete(object id);
        Task DeleteAsync(object id);
        void Delete(TEntity entity);
        Task DeleteAsync(TEntity entity);
        void Update(TEntity entity);
        Task UpdateAsync(TEntity entity);
        TEntity Get(object key);
        Task<TEntity> GetAsync(object key);
        TEntity Get(Expression<Func<TEntity, bool>> predicate);
        Task<TEntity> GetAsync(Expression<Func<TEntity, bool>> predicate);
        bool IsExist(Expression<Func<TEntity, bool>> predicate);
        Task<bool> IsExistAsync(Expression<Func<TEntity, bool>> predicate);
        /// <summary>
        /// All three parameters are optional, and desc defaults to true, so a caller that names
        /// only a sort property gets descending order.
        /// </summary>
        IQueryable<TEntity> GetList(Expression<Func<TEntity, bool>> predicate = null, string orderByPropertyName = null, bool desc = true);
        Task<IQueryable<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate = null, string orderByPropertyName = null, bool desc = true);
        /// <summary>
        /// pageIndex and pageSize are required and come first; the filter and sort work as in
        /// GetList.
        /// </summary>
        IPagedCollectionResult<TEntity> GetPagedList(int pageIndex, int pageSize, Expression<Func<TEntity, bool>> predicate = null, string orderByPropertyName = null, bool desc = true);
        Task<IPagedCollectionResult<TEntity>> GetPagedListAsync(int pageIndex, int pageSize, Expression<Func<TEntity, bool>> predicate = null, string orderByPropertyName = null, bool desc = true);
        int ExecSqlCommond(string sql);
    }
}
