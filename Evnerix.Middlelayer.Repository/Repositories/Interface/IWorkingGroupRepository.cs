/*
 * Declares the repository contract for working-group entities. It extends the shared generic base
 * with a project-scoped paged query and a bulk import that reports its outcome as a common import
 * result.
 */
using System.Collections.Generic;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
  public interface IWorkingGroupRepository : IApiConfigRepositoryBase<evnerix_project_working_group>

  {
    /// <summary>
    /// The project id is passed separately from the request object, so callers must supply both.
    /// </summary>
    IPagedCollectionResult<ResponseGetWorkingGroups> GetPagedCollectionResult( RequestGetWorkingGroups request, int projectId);

    CommonImportResult ImportGroups(IEnumerable<WorkingGroupList> data, int projectId, int userId);
  }
}
