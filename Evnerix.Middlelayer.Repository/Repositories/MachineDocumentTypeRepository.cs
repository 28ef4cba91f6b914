/*
 * Repository for machine document type rows. It keeps the API configuration context in a field and
 * otherwise relies on ApiConfigRepositoryBase.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class MachineDocumentTypeRepository : ApiConfigRepositoryBase<evnerix_project_machine_documenttype>, IMachineDocumentTypeRepository
    {
        private readonly ApiConfigDbContext _context;
        public MachineDocumentTypeRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
