/*
 * Repository for evnerix_app_mute rows over the API configuration context. Apart from its
 * constructor, every member comes from ApiConfigRepositoryBase.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class AppRepository : ApiConfigRepositoryBase<evnerix_app_mute>, IAppRepository
    {
        public AppRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
