/*
 * Repository for evnerix_project_repair_add_user rows; all of its data access comes from
 * TpmRepositoryBase, and it adds no members of its own.
 */
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Paged;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class RepairAddUserRepository : TpmRepositoryBase<evnerix_project_repair_add_user>, IRepairAddUserRepository
    {
        private readonly ApiTpmDbContext _context;

        /// <summary>
        /// The same context instance is passed to the base constructor and also kept in _context.
        /// </summary>
        public RepairAddUserRepository(ApiTpmDbContext context)
            : base(context)
        {
            _context = context;
        }

    }
}
