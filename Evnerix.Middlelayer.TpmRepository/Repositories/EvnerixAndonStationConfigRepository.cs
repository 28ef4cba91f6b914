/*
 * Repository for evnerix_andon_station_config rows, exposed through
 * IEvnerixAndonStationConfigRepository. Its data access comes from TpmRepositoryBase typed to that
 * entity, and it also keeps its own reference to the same ApiTpmDbContext it passes to the base.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class EvnerixAndonStationConfigRepository : TpmRepositoryBase<evnerix_andon_station_config>, IEvnerixAndonStationConfigRepository
    {
        private readonly ApiTpmDbContext _context;

        public EvnerixAndonStationConfigRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
