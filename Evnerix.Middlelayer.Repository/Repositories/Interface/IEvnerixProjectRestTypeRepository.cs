/*
 * Adds one paged read to the generic repository for evnerix_project_rest_type. GetRestList takes a
 * page number, a page size and a project id, and returns an IPagedCollectionResult of the entity
 * rows.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Paged;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectRestTypeRepository : IApiConfigRepositoryBase<evnerix_project_rest_type>
    {
        IPagedCollectionResult<evnerix_project_rest_type> GetRestList(int page, int pagesize, int projectId);
    }
}
