/*
 * Generic repository over one EF Core entity set, holding the DbSet and the DbContext passed to
 * its constructor. Insert, Update and Delete only stage changes in the context's change tracker;
 * none of them saves, so a caller must commit through the same context afterwards. Get and IsExist
 * return or test for tracked entities, while GetList and GetPagedList build no-tracking queries.
 * The Async variants mostly wrap the same synchronous calls in Task.Run; InsertAsync and
 * GetAsync(key) instead use EF Core's own async methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;

namespace Evnerix.Middlelayer.Repository
{
    public abstract class RepositoryBase<TEntity> : IRepositoryBase<TEntity>, IRepository
        where TEntity : EntityBase
    {
        private readonly DbSet<TEntity> _dbSet;
        private readonly DbContext _context;

        protected RepositoryBase(DbContext context)
        {
            // The set is fetched once here, so all calls on this repository stage and query
            // through this one injected context.
            _dbSet = context.Set<TEntity>();
            _context = context;
        }

        public void Insert(TEntity entity)
        {
            _dbSet.Add(entity);
        }

        public async Task InsertAsync(TEntity entity)
        {
            await _dbSet.AddAsync(entity);
        }

        public void Insert(IEnumerable<TEntity> entities)
        {
            _dbSet.AddRange(entities);
        }

        public async Task InsertAsync(IEnumerable<TEntity> entities)
        {
            await _dbSet.AddRangeAsync(entities);
        }

        /// <summary>
        /// Find checks entities already tracked by the context before querying the database; an
        /// unknown id is silently ignored rather than throwing.
        /// </summary>
        public void Delete(object id)
        {
            var entity = _dbSet.Find(id);
            if (entity != null)
            {
                Delete(entity);
            }
        }

        public async Task DeleteAsync(object id)
        {
            // Runs Find and the removal on a thread-pool thread; the lookup itself is still the
            // synchronous Find.
            await Task.Run(() =>
            {
                var entity = _dbSet.Find(id);
                if (entity != null)
                {
                    Delete(entity);
                }
            });
        }

        public void Delete(TEntity entity)
        {
            _dbSet.Remove(entity);
        }

        public async Task DeleteAsync(TEntity entity)
        {
            await Task.Run(() =>
            {
                Delete(entity);
            });
        }

        public void Update(TEntity entity)
        {
            // Update attaches the entity as Modified, which matters for entities read through
            // GetList or GetPagedList, since those are not tracked.
            _dbSet.Update(entity);
        }

        public async Task UpdateAsync(TEntity entity)
        {
            await Task.Run(() => _dbSet.Update(entity));
        }

        public TEntity Get(object key)
        {
            // Find returns a tracked entity, or null when no row has this key.
            return _dbSet.Find(key);
        }

        public async Task<TEntity> GetAsync(object key)
        {
            return await _dbSet.FindAsync(key);
        }

        public TEntity Get(Expression<Func<TEntity, bool>> predicate)
        {
            // No ordering is applied, so with several matches the row returned is whichever the
            // database yields first; the result is tracked.
            return _dbSet.Where(predicate).FirstOrDefault();
        }

        public async Task<TEntity> GetAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return await Task.Run(() => _dbSet.Where(predicate).FirstOrDefault());
        }

        public bool IsExist(Expression<Func<TEntity, bool>> predicate)
        {
            // Loads the first matching entity just to test it for null; it stays tracked
            // afterwards.
            var entity = _dbSet.Where(predicate).FirstOrDefault();
            return entity != null;
        }

        public async Task<bool> IsExistAsync(Expression<Func<TEntity, bool>> predicate)
        {
            var entity = await GetAsync(predicate);
            return entity != null;
        }

        public IQueryable<TEntity> GetList(Expression<Func<TEntity, bool>> predicate = null, string orderByPropertyName = null, bool desc = true)
        {
            // A null predicate becomes an always-true filter, so omitting it lists the whole
            // table.
            predicate = predicate ?? (x => true);

            if (!string.IsNullOrEmpty(orderByPropertyName))
            {
                // The query is only composed here and runs when the caller enumerates it, so the
                // context must still be alive then.
                return _dbSet.Where(predicate).AsNoTracking().OrderByPropertyName(orderByPropertyName, desc);
            }
            else
            {
                return _dbSet.Where(predicate).AsNoTracking();
            }
        }

        public async Task<IQueryable<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate = null, string orderByPropertyName = null, bool desc = true)
        {
            return await Task.Run(() =>
            {
                predicate = predicate ?? (x => true);

                if (!string.IsNullOrEmpty(orderByPropertyName))
                {
                    return _dbSet.Where(predicate).AsNoTracking().OrderByPropertyName(orderByPropertyName, desc);
                }
                else
                {
                    return _dbSet.Where(predicate).AsNoTracking();
                }
            });
        }

        /// <summary>
        /// pageIndex is 1-based: pageIndex 3 with pageSize 20 skips 40 rows and takes rows 41 to
        /// 60, while totalCount counts every matching row in a separate query.
        /// </summary>
        public IPagedCollectionResult<TEntity> GetPagedList(int pageIndex, int pageSize, Expression<Func<TEntity, bool>> predicate = null, string orderByPropertyName = null, bool desc = true)
        {
            long totalCount = 0;
            IList<TEntity> collection = null;

            predicate = predicate ?? (x => true);

            if (!string.IsNullOrEmpty(orderByPropertyName))
            {
                totalCount = _dbSet.Where(predicate).Count();
                collection = _dbSet.Where(predicate)
                    .OrderByPropertyName(orderByPropertyName, desc)
                    .Skip((pageIndex - 1) * pageSize)
                    .Take(pageSize)
                    .AsNoTracking()
                    .ToList();
            }
            else
            {
                // Without an order name no ORDER BY is added, so row order across pages is
                // whatever the database returns.
                totalCount = _dbSet.Where(predicate).Count();
                collection = _dbSet.Where(predicate)
                    .Skip((pageIndex - 1) * pageSize)
                    .Take(pageSize)
                    .AsNoTracking()
                    .ToList();
            }

            return new PagedCollectionResult<TEntity>(collection, totalCount);
        }

        public async Task<IPagedCollectionResult<TEntity>> GetPagedListAsync(int pageIndex, int pageSize, Expression<Func<TEntity, bool>> predicate = null, string orderByPropertyName = null, bool desc = true)
        {
            return await Task.Run(() =>
            {
                long totalCount = 0;
                IList<TEntity> collection = null;

                predicate = predicate ?? (x => true);

                if (!string.IsNullOrEmpty(orderByPropertyName))
                {
                    totalCount = _dbSet.Where(predicate).Count();
                    collection = _dbSet.Where(predicate)
                        .OrderByPropertyName(orderByPropertyName, desc)
                        .Skip((pageIndex - 1) * pageSize)
                        .Take(pageSize)
                        .AsNoTracking()
                        .ToList();
                }
                else
                {
                    totalCount = _dbSet.Where(predicate).Count();
                    collection = _dbSet.Where(predicate)
                        .Skip((pageIndex - 1) * pageSize)
                        .Take(pageSize)
                        .AsNoTracking()
                        .ToList();
                }

                return new PagedCollectionResult<TEntity>(collection, totalCount);
            });
        }

        public int ExecSqlCommond(string sql)
        {
            // Runs the SQL immediately against the database, outside the change tracker, and
            // returns the affected row count reported by the provider; staged changes are not
            // saved first.
            return this._context.Database.ExecuteSqlRaw(sql);
        }
    }
}
