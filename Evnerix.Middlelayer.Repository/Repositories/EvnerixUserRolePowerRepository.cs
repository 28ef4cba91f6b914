/*
 * Builds nested permission trees from a flat list of power records. Each level takes the active
 * records of one type whose parent equals the given id and maps them to response nodes. It then
 * recurses on each node's id to fill in that node's children. Only leaf nodes can be marked
 * checked, based on a list of granted ids.
 */
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixUserRolePowerRepository : ApiConfigRepositoryBase<evnerix_user_role_power>, IEvnerixUserRolePowerRepository
    {
        private readonly ApiConfigDbContext _context;
        public EvnerixUserRolePowerRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 权限
        /// </summary>
        /// <param name="parent">父级ID</param>
        /// <param name="type">类型，1：菜单，2：操作项</param>
        /// <param name="powerModel"></param>
        /// <param name="powerids"></param>
        /// <param name="sectionPowerIds"></param>
        /// <returns></returns>
        private List<ResponseUserPower> GetUserGroupPowerData(int parent, int type, List<evnerix_user_power> powerModel, List<int> powerids, List<int> sectionPowerIds)
        {
            List<ResponseUserPower> rups = new List<ResponseUserPower>();
            // parent is converted with ToInt before the comparison, and status 0 excludes a
            // record. type is passed unchanged into every recursive call, so one tree holds a
            // single type.
            var powers = powerModel.Where(f => f.parent.ToInt() == parent && f.status != 0 && f.type.Equals(type));
            if (powers != null)
            {
                foreach (var power in powers)
                {
                    // A matching power that is not in sectionPowerIds is dropped together with its
                    // whole subtree, because recursion only descends from nodes that were added.
                    if (sectionPowerIds.Contains(power.id))
                    {
                        ResponseUserPower rp = Mapper<evnerix_user_power, ResponseUserPower>.Map(power);
                        rp.title = power.name;
                        rp.children = GetUserGroupPowerData(power.id, type, powerModel, powerids, sectionPowerIds);
                        // A node with children is always left unchecked. For example, with
                        // powerids {5}, leaf 5 under node 3 is checked but node 3 is not, even if
                        // 3 is also in powerids.
                        rp.@checked = rp.children.Count == 0 ? powerids.Contains(power.id) : false;
                        rups.Add(rp);
                    }
                }
                return rups;
            }
            return null;

        }

        /// <summary>
        /// 权限
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="type"></param>
        /// <param name="powerModel"></param>
        /// <param name="powerids"></param>
        /// <returns></returns>
        private List<ResponseUserPower> GetPowerData(int parent, int type, IEnumerable<evnerix_user_power> powerModel, IEnumerable<int> powerids)
        {
            List<ResponseUserPower> rups = new List<ResponseUserPower>();
            // This is the same walk as GetUserGroupPowerData without the sectionPowerIds filter,
            // so every active record of the type under parent is included.
            var powers = powerModel.Where(f => f.parent.ToInt() == parent && f.status != 0 && f.type.Equals(type));
            foreach (var power in powers)
            {
                ResponseUserPower rp = Mapper<evnerix_user_power, ResponseUserPower>.Map(power);
                rp.title = power.name;
                // Each call filters the full powerModel again, so the cost grows with depth times
                // list size.
                rp.children = GetPowerData(power.id, type, powerModel, powerids);
                rp.@checked = rp.children.Count == 0 ? powerids.Contains(power.id) : false;
                rups.Add(rp);
            }
            return rups;
        }
    }
}
