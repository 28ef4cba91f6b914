/*
 * Repository for evnerix_project_repair_list rows that implements IRepairListRepository; all of
 * its data access comes from TpmRepositoryBase.
 */
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Paged;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class RepairListepository : TpmRepositoryBase<evnerix_project_repair_list>, IRepairListRepository
    {
        private readonly ApiTpmDbContext _context;

        /// <summary>
        /// The same context instance is passed to the base constructor and also kept in _context.
        /// </summary>
        public RepairListepository(ApiTpmDbContext context)
            : base(context)
        {
            _context = context;
        }

    }
}
