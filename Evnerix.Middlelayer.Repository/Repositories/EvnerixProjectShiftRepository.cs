/*
 * Repository for shift records that extends the shared base repository with two read queries. Both
 * queries use the same ApiConfigDbContext that the base receives. One walks from station
 * assignments to project users to user groups and returns group titles. The other returns the
 * first shift found from a list of candidate ids.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// 班次班组
    /// </summary>
    class EvnerixProjectShiftRepository : ApiConfigRepositoryBase<evnerix_project_shift>, IEvnerixProjectShiftRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectShiftRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 通过岗位班次和项目ID 获取所有成员的职工组名称
        /// </summary>
        /// <param name="sectionid"></param>
        /// <param name="shiftid"></param>
        /// <param name="departmentid"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public IEnumerable<string> GetSectionShiftUserLists(int sectionid, int shiftid, int departmentid, int projectid)
        {
            List<string> groupNames = new List<string>();

            // Only active stations (status 1) for this section and shift count; with none, the
            // empty list is returned without further queries.
            var data = _context.evnerix_project_station.Where(q => q.sectionid == sectionid && q.shiftid == shiftid && q.status == 1);

            if (!data.Any()) return groupNames;

            // mids stays an unexecuted query, so the next line folds it into a single database
            // query instead of loading the ids first.
            var mids = data.Select(q => q.dutymid);//班长和职员
            // Users are filtered by departmentid against their own sectionid, not by the sectionid
            // parameter used for stations.
            var groupIdCollect = _context.evnerix_project_user.Where(q => q.status == 1 && q.projectid == projectid && q.sectionid == departmentid && mids.Contains(q.mid)).Select(m => m.usergroupid); //取得用户职工组ID
            if (!groupIdCollect.Any()) return groupNames;
            // usergroupid is stored as text, so int.Parse throws if any matching user holds a
            // non-numeric value.
            List<int> groupIds = groupIdCollect.Select(s => int.Parse(s)).ToList();
            groupNames = _context.evnerix_project_usergroup
                .Where(q => q.status == 1 && q.projectid == projectid && groupIds.Contains(q.id))
                .Select(m => m.title).ToList();
            return groupNames;
        }

        /// <summary>
        /// 匹配当前时间的班次班组
        /// </summary>
        /// <param name="wprkGroupShift"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public Dictionary<int, string> GetCurrentShit(List<int> wprkGroupShift, int userid)
        {
            Dictionary<int, string> data = new Dictionary<int, string>();
            evnerix_project_shift shift;
            // Ids are tried in list order, and the break stops at the first one that exists. For
            // example, [7, 3] with no shift 7 gives {3: title of shift 3}. An empty or fully
            // unmatched list gives an empty dictionary.
            foreach (var shiftid in wprkGroupShift)
            {
                shift = _context.evnerix_project_shift.FirstOrDefault(f => f.id == shiftid);
                if (shift == null) continue;
                data.Add(shift.id, shift.title);
                break;
            }

            return data;
        }
    }
}
