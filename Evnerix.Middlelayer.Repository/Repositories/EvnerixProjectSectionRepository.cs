/*
 * Decides whether a user may act on a project section, given either by id or by title. A user that
 * does not exist is refused. A user of type 1 must be linked to that section through a project
 * user row, and a user of any other type passes without a section check.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;

using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixProjectSectionRepository : ApiConfigRepositoryBase<evnerix_project_section>, IEvnerixProjectSectionRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectSectionRepository(ApiConfigDbContext context)
            : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 验证用户是否是高管
        /// </summary>
        /// <param name="userMid"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public bool VerifyDepartment(int userMid, int section)
        {
            var userInfo = _context.evnerix_user.FirstOrDefault(f => f.id == userMid);
            if (userInfo == null)
                return false;

            // Only type 1 users are checked against section membership, and a single row must
            // match both the user id and the section id.
            if (userInfo.type == 1)
            {
                return _context.evnerix_project_user.Any(f => f.mid == userMid && f.sectionid == section);
            }
            return true;
        }
        /// <summary>
        /// 验证用户是否是高管
        /// </summary>
        /// <param name="userMid"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool VerifyDepartment(int userMid, string name)
        {
            var userInfo = _context.evnerix_user.FirstOrDefault(f => f.id == userMid);
            if (userInfo == null)
                return false;

            if (userInfo.type == 1)
            {
                // Joining project users to sections lets the match use the section title instead
                // of its id, and any section with that title linked to the user is enough.
                var sectionInfo = _context.evnerix_project_user.Join(_context.evnerix_project_section, f => f.sectionid, s => s.id, (f, s) => new
                {
                    f,
                    s
                }).Where(y => y.f.mid == userMid && y.s.title == name)
                                                                .Select(p => new ResponseIdName
                                                                {
                                                                    id = p.s.id,
                                                                    name = p.s.title
                                                                });
                // Any count above zero counts as a match, so several linked sections sharing the
                // title still give true.
                return sectionInfo.Count() > 0;
            }
            return true;
        }
    }
}
