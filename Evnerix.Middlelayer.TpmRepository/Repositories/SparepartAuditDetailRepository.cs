/*
 * Repository for evnerix_project_sparepart_audit_detail rows behind
 * ISparepartAuditDetailRepository. It adds no members: the empty constructor only forwards the
 * ApiTpmDbContext to TpmRepositoryBase, which supplies all its behaviour for that entity.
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
    class SparepartAuditDetailRepository : TpmRepositoryBase<evnerix_project_sparepart_audit_detail>, ISparepartAuditDetailRepository
    {
        public SparepartAuditDetailRepository(ApiTpmDbContext context) : base(context)
        {
        }
    }
}
