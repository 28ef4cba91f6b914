/*
 * Repository for working relation machine rows whose behavior comes from ApiConfigRepositoryBase;
 * it adds only a constructor that passes the context to the base and keeps its own reference.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class WorkingRelationMachineRepository : ApiConfigRepositoryBase<evnerix_project_working_relation_machine>, IWorkingRelationMachineRepository
    {
        /// <summary>
        /// Not readonly, but assigned only in the constructor.
        /// </summary>
        private ApiConfigDbContext _context;

        public WorkingRelationMachineRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
