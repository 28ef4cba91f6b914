/*
 * Stores per-user device mute settings by adding or updating one evnerix_app_mute entity on the
 * shared context and saving immediately.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixAppMuteRepository:ApiConfigRepositoryBase<evnerix_app_mute>, IEvnerixAppMuteRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixAppMuteRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 添加用户设备沉默模式
        /// </summary>
        /// <param name="mute"></param>
        /// <returns></returns>
        public int InsertMute(evnerix_app_mute mute)
        {
            _context.evnerix_app_mute.Add(mute);
            // The returned count includes any other changes pending on the same context.
            return _context.SaveChanges();
        }
        /// <summary>
        /// 修改用户设备沉默模式
        /// </summary>
        /// <param name="mute"></param>
        /// <returns></returns>
        public int UpdateMute(evnerix_app_mute mute)
        {
            // Update writes every column of the passed entity, so fields left unset overwrite the
            // stored values.
            _context.evnerix_app_mute.Update(mute);
            return _context.SaveChanges();
        }
    }
}
