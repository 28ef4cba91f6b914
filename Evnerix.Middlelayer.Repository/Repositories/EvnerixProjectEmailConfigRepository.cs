/*
 * Returns a project's machines that belong to a level section, leaving out the ids passed in mids,
 * as id, code and title rows. The section's machine ids come from the inherited
 * GetLevelSectionMachineIds. Only machines with status 1 that have an attribution row with status
 * 1 are kept. An optional title substring narrows the result, which is sorted by machine id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <inheritdoc />
    class EvnerixProjectEmailConfigRepository : ApiConfigRepositoryBase<EvnerixProjectEmailConfig>, IEvnerixProjectEmailConfig
    {
        private readonly ApiConfigDbContext _context;
        public EvnerixProjectEmailConfigRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        public IEnumerable<MachineTitle> GetMachineTitles(int projectId, List<int> mids, int section, string title)
        {
            var ids = this.GetLevelSectionMachineIds(section, projectId);
            // Except drops the excluded ids and any duplicates, so ids {1,2,2,3} with mids {2}
            // gives {1,3}.
            var effsectionIds = ids.Except(mids).ToList();
            // Matches every row, so the query is unchanged when no title is given.
            Expression<Func<MachineTitle, bool>> whereLambdas = (MachineTitle f) => true;
            var datas =
                from m in _context.evnerix_project_machine
                join s in _context.evnerix_project_machine_attribution on m.id equals s.machine
                where effsectionIds.Contains(m.id) && m.status == 1 && s.status == 1 && m.projectid == projectId
                select new MachineTitle { MachineId = m.id, Code = m.code, Title = m.title };
            if (!string.IsNullOrEmpty(title))
            {
                whereLambdas = (q) => q.Title.Contains(title);
            }

            return datas.Where(whereLambdas).OrderBy(o=>o.MachineId).AsEnumerable();
        }
    }
}
