/*
 * Repository for sparepart-machine entities that takes all of its data access from
 * TpmRepositoryBase over the shared TPM context.
 */
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal class SparepartMachineRepository : TpmRepositoryBase<evnerix_project_sparepart_machine>, ISparepartMachineRepository
    {
        public SparepartMachineRepository(ApiTpmDbContext context) : base(context)
        {

        }
    }
}
