/*
 * Reads and writes app project messages through Entity Framework Core. Each method stages entities
 * on the shared ApiConfigDbContext, saves at once, and returns the number of rows written.
 */
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixAppMessageRepository:ApiConfigRepositoryBase<evnerix_app_project_message>, IEvnerixAppMessageRepository
    {
        /// <summary>
        /// This is the same context that is handed to the base class, kept so that methods can
        /// reach the message set directly.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        public EvnerixAppMessageRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertMessage(evnerix_app_project_message entity)
        {
            _context.evnerix_app_project_message.Add(entity);
            // SaveChanges flushes every change pending on this context, not only this message, and
            // the returned count covers them all.
            return _context.SaveChanges();
        }
        /// <summary>
        /// 修改消息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateMessage(evnerix_app_project_message entity)
        {
            // Update marks the whole entity Modified, so every column is written, not only the
            // ones that changed.
            _context.evnerix_app_project_message.Update(entity);
            return _context.SaveChanges();
        }
        /// <summary>
        /// 修改消息
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public int UpdateMessageRange(IEnumerable<evnerix_app_project_message> entities)
        {
            // Every entity in the range is marked Modified and all of them are written in one
            // SaveChanges.
            _context.evnerix_app_project_message.UpdateRange(entities);
            return _context.SaveChanges();
        }
    }
}
