/*
 * Inserts a new user role whose name and description are both the given title, saves it at once,
 * and returns the role's id as it stands after SaveChanges.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixUserRoleRepository : ApiConfigRepositoryBase<evnerix_user_roles>, IEvnerixUserRoleRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixUserRoleRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        public int AddUserRole(string title, int type)
        {
            var role = new evnerix_user_roles()
            {
                name = title,
                description = title,
                type = 2
            };
            _context.evnerix_user_roles.Add(role);
            // SaveChanges runs before id is read, so the returned value is the one the context
            // holds after the insert.
            _context.SaveChanges();
            return role.id;
        }
    }
}
