/*
 * Reads and writes a project's repair-report escalation settings through one EF Core context. The
 * settings are the user groups assigned to each level per machine level, plus a system config
 * entry for the message repeat time. The read methods join level rows to user groups or to project
 * users and keep only rows with status 1. The write methods stage changes on the context and
 * return the row count from SaveChanges. AddLevels saves twice: once to delete the level's
 * existing rows, then once to insert the new ones.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class RepairReportRepository : TpmRepositoryBase<evnerix_project_repair_report>, IRepairReportRepository
    {
        private readonly ApiTpmDbContext _context;

        /// <summary>
        /// The same context is handed to the base class and kept here, so this class queries the
        /// instance the base was built with.
        /// </summary>
        public RepairReportRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }

        public IEnumerable<SetLevel> GetSetLevels(int machinelevel,int projectId)
        {
            // This is an inner join on usergroup_id = id, so a level row whose group has no
            // usergroup row is left out; each result carries that group's title.
            return (_context.evnerix_project_repair_report_level.Join(_context.evnerix_project_usergroup,
                q => q.usergroup_id, u => u.id, (q, u) => new { q, u })
                .Where(h => h.q.status == 1 && h.q.machinelevel == machinelevel&& h.q.project_id == projectId)
                .Select(h => new SetLevel { level = h.q.level,usergroup_id = h.q.usergroup_id,id = h.q.id,title = h.u.title})).AsEnumerable();
        }

        public int SetMessageRepeatTime(string time)
        {
            // Only an active entry counts; if the key exists only with another status, a new row
            // is added.
            var config = _context.evnerix_system_config.FirstOrDefault(q => q.key == "message_repeat_time"&&q.status == 1);
            if (config == null)
            {
                var add = new evnerix_system_config
                {
                    key = "message_repeat_time",
                    name = "应急维修消息重复推送时间间隔",
                    value = time,
                    type = "int",
                    description = "应急维修消息重复推送时间间隔"
                };
                _context.evnerix_system_config.Add(add);
            }
            else
            {
                // When the value is unchanged nothing is staged, so SaveChanges returns 0.
                if (config.value != time)
                {
                    config.value = time;
                    _context.evnerix_system_config.Update(config);
                }
            }

            return _context.SaveChanges();
        }
        
        public int AddLevels(RequestSetLevel request,int projectId)
        {
            var levels = _context.evnerix_project_repair_report_level.Where(q => q.level == request.level && q.project_id == projectId&&q.machinelevel == request.machinelevel.ToInt()).ToList();
            foreach (var level in levels)
            {
                _context.evnerix_project_repair_report_level.Remove(level);
            }
            // The deletes are committed before the loop because the lookup below queries the
            // database. For example, replacing groups {3,5} with {5,7} deletes both rows and then
            // adds 5 and 7.
            _context.SaveChanges();

            foreach (var groupId in request.usergroup)
            {
                var exist = _context.evnerix_project_repair_report_level.FirstOrDefault(q =>
                    q.level == request.level && q.project_id == projectId && q.usergroup_id == groupId&&q.machinelevel == request.machinelevel.ToInt());
                if (exist == null)
                {
                    var add = new evnerix_project_repair_report_level()
                    {
                        level = request.level,
                        machinelevel = request.machinelevel.ToInt(),
                        usergroup_id = groupId,
                        project_id = projectId,
                        status = 1
                    };
                    _context.evnerix_project_repair_report_level.Add(add);
                }
            }

            // This counts only the inserted rows; the deletes were counted by the earlier save.
            return _context.SaveChanges();
        }

        public IEnumerable<int> ListLevelUser(int projectId, int level,int machinelevel)
        {
            // usergroup_id is turned into a string to match the user's usergroupid. The condition
            // usergroup_id > 0 drops rows with no group.
            var usergroup = _context.evnerix_project_repair_report_level.Join(_context.evnerix_project_user, l => l.usergroup_id.ToString(),
                    u => u.usergroupid, (l, u) => new { l, u }).Where(h => h.l.project_id == projectId && h.l.level == level && h.l.status == 1&&h.l.usergroup_id > 0&&h.l.machinelevel == machinelevel)
                .Select(t => t.u);

            var members = new List<int>();
            // When nothing matches, an empty list is returned rather than null.
            if (usergroup.ToList().Any())
            {
                members = usergroup.ToList().Select(t => t.mid).ToList();
            }

            return members;
        }
    }
}
