/*
 * Config repository for evnerix_app_project_config. Its one extra method takes a project id and
 * returns that project's config entity.
 */
using System.Linq;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixAppProjectConfigRepository : IApiConfigRepositoryBase<evnerix_app_project_config>
    {
        evnerix_app_project_config GetAppProjectConfig(int projectId);
    }
}
