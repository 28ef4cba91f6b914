/*
 * Reads permission ("power") records through ApiConfigDbContext and shapes them for callers. It
 * can return a flat list flagged by role, a tree grouped under PowerType roots, or a paged or full
 * list that adds each power's parent value through a self left join. Every power, role-power and
 * project-type lookup here keeps only rows with status 1. GetUserPower loads the active powers
 * once and hands that list to the recursive GetPowerData, which builds the tree in memory. The
 * injected context is the only state the methods share.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    class EvnerixUserPowerRepository : ApiConfigRepositoryBase<evnerix_user_power>, IEvnerixUserPowerRepository
    {
        /// <summary>
        /// Same context passed to the base class, kept here for direct table queries.
        /// </summary>
        private readonly ApiConfigDbContext _context;
        public EvnerixUserPowerRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
        /// <summary>
        /// 根据角色ID获取权限数据
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns></returns>
        public IEnumerable<UserPower> GetUserRolePowers(int roleid)
        {
            //rolepower表中对应权限标识
            var powerids = _context.evnerix_user_role_power.Where(q => q.roleid == roleid && q.status == 1).Select(q => q.powerid);
            // powerids is still an unexecuted IQueryable, so Contains becomes part of this query
            // and the role's power ids are never loaded into memory on their own; Checked is the
            // string "1" or "0".
            var power_query = _context.evnerix_user_power.Where(q => q.status == 1).Select(q => new UserPower
            {
                //base
                id = q.id,
                description = q.description,
                name = q.name,
                parent = q.parent,
                parentvalue = q.parentvalue,
                value = q.value,
                Checked = powerids.Contains(q.id) ? "1" : "0",
                sorting = q.sorting
            });
            // Ordered by sorting, with id breaking ties; ToList runs the query here.
            var outlist = power_query.OrderBy(q => q.sorting).ThenBy(q => q.id).AsNoTracking().ToList();
            return new List<UserPower>(outlist);
        }
        /// <summary>
        /// 根据项目类型ID获取权限数据
        /// </summary>
        /// <param name="projectTypeId"></param>
        /// <returns></returns>
        public IEnumerable<UserPower> GetProjectTypePowers(int projectTypeId)
        {
            //rolepower表中对应权限标识
            var projectType = _context.evnerix_project_type.FirstOrDefault(q => q.id == projectTypeId && q.status == 1);
            // An unknown or inactive project type yields null, not an empty list.
            if (projectType != null)
            {
                // Role-power rows are filtered by the project type's id used as the roleid.
                var powerids = _context.evnerix_user_role_power.Where(q => q.roleid == projectType.id && q.status == 1).Select(q => q.powerid);
                var power_query = _context.evnerix_user_power.Where(q => q.status == 1).Select(q => new UserPower
                {
                    //base
                    id = q.id,
                    description = q.description,
                    name = q.name,
                    parent = q.parent,
                    parentvalue = q.parentvalue,
                    value = q.value,
                    Checked = powerids.Contains(q.id) ? "1" : "0",
                    sorting = q.sorting
                });
                var outlist = power_query.OrderBy(q => q.sorting).ThenBy(q => q.id).AsNoTracking().ToList();
                return new List<UserPower>(outlist);
            }
            else
                return null;
        }
        /// <summary>
        /// 根据类型获取权限树
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<ResponseUserPower> GetUserPower(int type)
        {
            // One root node per PowerType name; type is the enum's integer value, e.g. a member
            // declared as 2 gives type 2.
            List<ResponseUserPower> data = new List<ResponseUserPower>();
            var typeModel = _context.evnerix_project_type.FirstOrDefault(q => q.id == type && q.status == 1);

            //获取数组，对应权限数据对象
            var PowerNames = Enum.GetNames(typeof(PowerType));
            foreach (var item in PowerNames)
            {
                // The root's id is not set in this initializer, so GetPowerData later matches
                // powers whose parent converts to that default id.
                ResponseUserPower responseUserPower = new ResponseUserPower
                {
                    title = item,
                    type = (int)Enum.Parse(typeof(PowerType), item),
                    expand = true
                };
                data.Add(responseUserPower);
            }

            // Without an active project type, the roots are returned with no children assigned.
            if (typeModel != null)
            {
                // All active powers are loaded once so the recursion filters in memory instead of
                // querying per node.
                var powerModel = _context.evnerix_user_power.Where(q => q.status == 1).ToList();
                var powerids = _context.evnerix_user_role_power.Where(q => q.roleid == typeModel.id && q.status == 1).Select(q => q.powerid).ToList();
                foreach (var item in data)
                {
                    item.children = GetPowerData(item.id, item.type, powerModel, powerids);
                }
            }
            return data;
        }

        /// <summary>
        /// Recursively collects the powers under parent that share the root's type, using only the
        /// preloaded list; parent links must not form a cycle or the recursion never ends.
        /// </summary>
        private List<ResponseUserPower> GetPowerData(int parent, int type, List<evnerix_user_power> powerModel, List<int> powerids)
        {
            List<ResponseUserPower> data = new List<ResponseUserPower>();
            // parent is converted with ToInt before comparing, so only a parent that converts to
            // the given id matches.
            var query = powerModel.Where(f => f.parent.ToInt() == parent && f.status != 0 && f.type.Equals(type));
            if (query != null)
            {
                foreach (var item in query)
                {
                    // Mapper copies the entity fields; title is then taken from name.
                    var t = Mapper<evnerix_user_power, ResponseUserPower>.Map(item);
                    t.title = item.name;
                    //获取子节点
                    t.children = GetPowerData(item.id, type, powerModel, powerids);
                    //子节点判断，茎叶结点，即没有子节点的节点，并判断powerids是否存在改id，给Checked赋值
                    t.@checked = t.children.Count == 0 && powerids.Contains(item.id);
                    data.Add(t);
                }
                return data;
            }
            else
                return null;
        }

        /// <summary>
        /// Pages active powers, optionally filtered by description text and type, each joined to
        /// its parent row.
        /// </summary>
        public IPagedCollectionResult<UserPower> GetPowers(string name, string type, int page, int pagesize)
        {
            // GroupJoin plus DefaultIfEmpty is a left join on parent == id.ToString(), so
            // parentvalue comes from the parent's value and top-level powers still appear; url
            // carries the power's own parentvalue.
            var power_query = _context.evnerix_user_power.Where(q => q.status == 1).
                                         GroupJoin(_context.evnerix_user_power, q => q.parent, c => c.id.ToString(), (q, po) => new
                                         {
                                             q,
                                             po
                                         }
                                ).SelectMany(c => c.po.DefaultIfEmpty(), (c, c2) => new UserPower()
                                {
                                    id = c.q.id,
                                    description = c.q.description,
                                    name = c.q.name,
                                    parent = c.q.parent,
                                    parentvalue = c2.value,
                                    value = c.q.value,
                                    sorting = c.q.sorting,
                                    type = c.q.type,
                                    icon = c.q.icon,
                                    url = c.q.parentvalue
                                });
            // Filters start as always-true so an empty name or type leaves that condition out.
            Expression<Func<UserPower, bool>> searchFilter = q => true;
            if (!string.IsNullOrWhiteSpace(name))
            {
                searchFilter = q => q.description.Contains(name);
            }
            Expression<Func<UserPower, bool>> typefilter = q => true;
            if (!string.IsNullOrWhiteSpace(type))
            {
                // The type string is converted with ToInt inside the expression.
                typefilter = q => q.type == type.ToInt();
            }
            // Both filters are combined into one expression so Count and Where apply the same
            // condition.
            var filter = searchFilter.And(typefilter);
            // The total is counted before paging, so it covers every matching row.
            var total_count = power_query.Count(filter);
            // With page 3 and pagesize 20, Skip is (3 - 1) * 20 = 40 and Take returns rows 41 to
            // 60 in id order.
            var outlist = power_query.Where(filter).OrderBy(q => q.id).ThenBy(q => q.sorting).Skip((page - 1) * pagesize).Take(pagesize).AsNoTracking().ToList();
            return new PagedCollectionResult<UserPower>(outlist, total_count);
        }

        /// <summary>
        /// Same parent left join as GetPowers, without filters or paging, and without icon or url.
        /// </summary>
        public IEnumerable<UserPower> GetAllPowers()
        {
            var power_query = _context.evnerix_user_power.Where(q => q.status == 1).
                                         GroupJoin(_context.evnerix_user_power, q => q.parent, c => c.id.ToString(), (q, po) => new
                                         {
                                             q,
                                             po
                                         }
                                ).SelectMany(c => c.po.DefaultIfEmpty(), (c, c2) => new UserPower()
                                {
                                    id = c.q.id,
                                    description = c.q.description,
                                    name = c.q.name,
                                    parent = c.q.parent,
                                    parentvalue = c2.value,
                                    value = c.q.value,
                                    sorting = c.q.sorting,
                                    type = c.q.type
                                });
            // Ordered by type, then sorting, then id, and run with ToList.
            return power_query.OrderBy(q => q.type).ThenBy(q => q.sorting).ThenBy(q => q.id).ToList();
        }
    }
}
