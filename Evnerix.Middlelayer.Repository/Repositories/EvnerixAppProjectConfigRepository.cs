/*
 * Looks up a project's app configuration row, taking the first one for that project whose status
 * is 1.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixAppProjectConfigRepository:ApiConfigRepositoryBase<evnerix_app_project_config>, IEvnerixAppProjectConfigRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixAppProjectConfigRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        public evnerix_app_project_config GetAppProjectConfig(int projectId)
        {
            // Returns null when the project has no row with status 1, and rows with any other
            // status are ignored.
            return _context.evnerix_app_project_config.FirstOrDefault(q => q.projectId == projectId && q.status == 1);
        }
    }
}
