/*
 * Public repository for FsFileinfoEntity. Unlike the others here, it derives from RepositoryBase
 * and keeps its own reference to the context.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    public class FsFileinfoRepository : RepositoryBase<FsFileinfoEntity>, IFsFileinfoRepository
    {
        private readonly ApiConfigDbContext _context;
        public FsFileinfoRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
