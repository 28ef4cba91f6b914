/*
 * Binds the generic repository base to evnerix_project_working_relation_user with no members of
 * its own, so all its operations come from IApiConfigRepositoryBase.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IWorkingRelationUserRepository : IApiConfigRepositoryBase<evnerix_project_working_relation_user>
    {
    }
}
