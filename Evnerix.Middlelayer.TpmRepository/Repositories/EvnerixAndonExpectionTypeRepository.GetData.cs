/*
 * Builds one page of a project's exception types, each with its process name, both user-group
 * names and up to three ancestor names. Types, user groups and processes are each read once per
 * call and matched in memory. Only the paged rows are filtered by name and ordered.
 */
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Response;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal partial class EvnerixAndonExpectionTypeRepository
    {
        /// <summary>
        /// 异常类型分页：名称模糊匹配，按层级、id 排序；带出工序名、用户组名及一二三级类型名
        /// </summary>
        public IPagedCollectionResult<ResponseAndonExpection> GetData(string name, int pid, int page, int size)
        {
            // Loaded without the name filter or paging, so GetExpectionParent can find ancestors
            // that are outside the current page or do not match name.
            var all = _context.evnerix_andon_expection_type.Where(f => f.projectid == pid && f.status != 0).ToList();
            var query = _context.evnerix_andon_expection_type.Where(f => f.projectid == pid && f.status != 0);
            if (!string.IsNullOrEmpty(name))
            {
                query = query.Where(f => f.name.Contains(name));
            }
            // Counts the filtered rows before Skip and Take, so total is the full match count for
            // the pager.
            var total = query.Count();
            // page is 1-based: page 3 with size 10 skips 20 rows and returns the 21st to the 30th.
            var rows = query.OrderBy(o => o.level).ThenBy(o => o.id).Skip((page - 1) * size).Take(size).ToList();
            var groups = _context.evnerix_project_usergroup.Where(f => f.projectid == pid && f.status != 0).ToList();
            var processes = _context.evnerix_andon_process.Where(f => f.projectid == pid && f.status != 0).ToList();
            var result = new List<ResponseAndonExpection>();
            foreach (var item in rows)
            {
                // Ancestors come self first, so ordering by level gives level 1, 2, 3 in turn.
                var names = GetExpectionParent(item.id, pid, all).OrderBy(o => o.level).Select(s => s.name).ToList();
                // Lookups that find nothing, and ancestor positions beyond the length of the
                // chain, become empty strings instead of null.
                result.Add(new ResponseAndonExpection
                {
                    id = item.id,
                    title = item.name,
                    level = item.level,
                    parent = item.parent,
                    first = names.ElementAtOrDefault(0) ?? "",
                    second = names.ElementAtOrDefault(1) ?? "",
                    third = names.ElementAtOrDefault(2) ?? "",
                    process_code = item.process_code,
                    process_name = processes.FirstOrDefault(f => f.code == item.process_code)?.name ?? "",
                    usergroup = item.usergroup,
                    usergroup_name = groups.FirstOrDefault(f => f.id == item.usergroup)?.title ?? "",
                    second_usergroup = item.second_usergroup,
                    secondusergroup_name = groups.FirstOrDefault(f => f.id == item.second_usergroup)?.title ?? "",
                    errorlevel = item.errorlevel,
                    is_caloee = item.is_caloee,
                    is_passprocess = item.is_passprocess
                });
            }
            return new PagedCollectionResult<ResponseAndonExpection>(result, total);
        }
    }
}
