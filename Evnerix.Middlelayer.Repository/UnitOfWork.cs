/*
 * Wraps an Entity Framework DbContext so that saving goes through one place. Subclasses pass in
 * their context, and Commit or CommitAsync writes the tracked changes.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;

namespace Evnerix.Middlelayer.Repository
{
    /// <summary>
    /// 工作单元基类
    /// </summary>
    public abstract class UnitOfWork : IUnitOfWork
    {
        private readonly DbContext _context;
        protected UnitOfWork(DbContext context)
        {
            _context = context;
        }
        public virtual int Commit()
        {
            try
            {
                return _context.SaveChanges();
            }
            catch (Exception ex)
            {
                // When the save fails with an inner exception, that inner exception is thrown in
                // place of the outer one; otherwise the original exception is rethrown.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw;
            }
        }
        public virtual System.Threading.Tasks.Task<int> CommitAsync()
        {
            try
            {
                return _context.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw;
            }
        }
    }
}
