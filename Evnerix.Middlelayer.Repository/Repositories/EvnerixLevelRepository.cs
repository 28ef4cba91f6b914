/*
 * Repository for evnerix_level rows, with every query and save inherited from
 * ApiConfigRepositoryBase and no added members.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixLevelRepository:ApiConfigRepositoryBase<evnerix_level>, IEvnerixLevelRepository
    {
        public EvnerixLevelRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
