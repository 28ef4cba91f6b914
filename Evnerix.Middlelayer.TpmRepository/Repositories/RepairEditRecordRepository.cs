/*
 * Repository for evnerix_project_repair_edit_record rows; all of its data access comes from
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
    class RepairEditRecordRepository : TpmRepositoryBase<evnerix_project_repair_edit_record>, IRepairEditRecordRepository
    {
        private readonly ApiTpmDbContext _context;

        /// <summary>
        /// The same context instance is passed to the base constructor and also kept in _context.
        /// </summary>
        public RepairEditRecordRepository(ApiTpmDbContext context)
            : base(context)
        {
            _context = context;
        }

    }
}
