/*
 * Repository for email machine records, with all reads and writes inherited from
 * ApiConfigRepositoryBase; it also keeps the ApiConfigDbContext passed to the base in its own
 * field.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <inheritdoc />
    class EvnerixProjectEmailMachineRepository : ApiConfigRepositoryBase<EvnerixProjectEmailMachine>, IEvnerixProjectEmailMachine
    {
        private readonly ApiConfigDbContext _context;
        public EvnerixProjectEmailMachineRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
