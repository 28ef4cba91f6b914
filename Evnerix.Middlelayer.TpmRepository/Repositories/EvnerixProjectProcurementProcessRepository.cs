/*
 * Repository for evnerix_project_procurement_process rows behind
 * IEvnerixProjectProcurementProcessRepository. Its data access comes from TpmRepositoryBase closed
 * over that entity, and the constructor also stores the ApiTpmDbContext it hands to the base in
 * its own field.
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
    class EvnerixProjectProcurementProcessRepository: TpmRepositoryBase<evnerix_project_procurement_process>, IEvnerixProjectProcurementProcessRepository
    {
        private readonly ApiTpmDbContext _context;

        public EvnerixProjectProcurementProcessRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
