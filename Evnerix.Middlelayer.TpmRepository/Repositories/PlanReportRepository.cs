/*
 * Reads and writes plan report settings directly through the injected ApiTpmDbContext. One method
 * lists active level assignments for a mode and project, with their user group titles. Another
 * creates or updates the single active "message_plan_time" config row. A third gathers member ids
 * of users whose group is assigned to a given level.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class PlanReportRepository : TpmRepositoryBase<evnerix_project_plan_report>, IPlanReportRepository
    {
        private readonly ApiTpmDbContext _context;

        public PlanReportRepository(ApiTpmDbContext context)
          : base(context)
        {
            this._context = context;
        }

        public IEnumerable<SetLevel> GetSetLevelInfoList(int mode, int projectId)
        {
            // The inner join drops level rows whose usergroup_id matches no user group.
            // AsEnumerable defers running the query until the caller enumerates it.
            return (from q in (IQueryable<evnerix_project_plan_report_level>)this._context.evnerix_project_plan_report_level
                    join u in _context.evnerix_project_usergroup on q.usergroup_id equals u.id
                    where q.status == 1 && q.mode == mode && q.project_id==projectId
                    select new SetLevel
                    {
                        level = q.level,
                        usergroup_id = q.usergroup_id,
                        id = q.id,
                        title =  u.title
                    }).AsEnumerable();
        }

        public int SetMessageRepeatTime(string time)
        {
            // Only an active (status 1) row counts; if only inactive rows with this key exist, a
            // new row is added beside them.
            var id = _context.evnerix_system_config.FirstOrDefault(q => q.key == "message_plan_time" && q.status == 1);
            if (id == null)
            {
                evnerix_system_config addInfo = new evnerix_system_config
                {
                    key = "message_plan_time",
                    name = "计划维护消息重复推送时间间隔",
                    value = time,
                    type = "int",
                    description = "计划维护消息重复推送时间间隔"
                };
                this._context.evnerix_system_config.Add(addInfo);

            }
            else
            {
                // An unchanged value is left untracked, so SaveChanges then writes nothing and
                // returns 0; an insert or a real change writes one row.
                if (id.value != time)
                {
                    id.value = time;
                    this._context.evnerix_system_config.Update(id);
                }
            }
            return this._context.SaveChanges();
        }

        /// <summary>
        ///     查询参与层级的用户
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public IEnumerable<int> ListLevelUser(int projectId,int level, int mode)
        {
            // The group id is compared as a string with usergroupid, so only exact text matches
            // join; usergroup_id > 0 skips unassigned level rows.
            IQueryable<evnerix_project_user> userlist = from l in (IQueryable
                <evnerix_project_plan_report_level>) this._context.evnerix_project_plan_report_level
                join u in this._context.evnerix_project_user on l.usergroup_id.ToString()
                    equals u.usergroupid
                    where l.project_id == projectId && l.level == level && l.status == 1 &&
                          l.usergroup_id > 0 && l.mode == mode
                    select u;

                var result= new List<int>();
                // No matches yield an empty list, not null; ids are not deduplicated if several
                // level rows share a group.
                if (userlist.ToList().Any())
                {
                 result = userlist.ToList().Select(t => t.mid).ToList();
                }
                 return result;

        }
    }
}
