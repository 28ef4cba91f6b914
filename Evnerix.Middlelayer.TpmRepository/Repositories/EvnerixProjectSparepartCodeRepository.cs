/*
 * Repository for evnerix_project_sparepart_code rows behind
 * IEvnerixProjectSparepartCodeRepository. It declares no members of its own: the constructor only
 * forwards the ApiTpmDbContext to TpmRepositoryBase, which supplies the behaviour for that entity.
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
    class EvnerixProjectSparepartCodeRepository : TpmRepositoryBase<evnerix_project_sparepart_code>, IEvnerixProjectSparepartCodeRepository
    {
        public EvnerixProjectSparepartCodeRepository(ApiTpmDbContext context) : base(context)
        { }
    }
}
