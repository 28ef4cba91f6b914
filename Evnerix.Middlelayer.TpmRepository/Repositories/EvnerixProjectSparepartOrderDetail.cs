/*
 * Repository for evnerix_project_sparepart_order_detail rows behind
 * IEvnerixProjectSparepartOrderDetail. TpmRepositoryBase typed to that entity provides the data
 * access, and the constructor also stores the ApiTpmDbContext it passes to the base.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class EvnerixProjectSparepartOrderDetail : TpmRepositoryBase<evnerix_project_sparepart_order_detail>, IEvnerixProjectSparepartOrderDetail
    {
        private readonly ApiTpmDbContext _context;
        public EvnerixProjectSparepartOrderDetail(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
