/*
 * Repository for the evnerix_project_sparepart_recordEx entity, built on TpmRepositoryBase. It
 * passes the TPM database context to the base and also keeps its own reference to that same
 * context in _context.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.TpmRepository.Response;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal class SparepartRecordRepository : TpmRepositoryBase<evnerix_project_sparepart_recordEx>, ISparepartRecordRepository
    {
        private readonly ApiTpmDbContext _context;
        public SparepartRecordRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
