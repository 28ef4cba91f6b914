/*
 * Extends the generic repository for evnerix_project with two reads: a parameterless list of
 * dashboards as ResponseIdTitle pairs, and dropdown users selected by an int type.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectRepository : IApiConfigRepositoryBase<evnerix_project>
    {
        IEnumerable<ResponseIdTitle> GetAllDashboards();
        IEnumerable<ResponseGetAdminsForDorpdown> GetProjectUser(int type);
    }
}
