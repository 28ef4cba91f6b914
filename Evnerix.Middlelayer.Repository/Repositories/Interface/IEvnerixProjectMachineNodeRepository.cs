/*
 * Config repository for machine nodes. Its one extra query builds a page of ResponseMachineNode
 * from a RequestMachineNode condition for project pid.
 */
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using System;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectMachineNodeRepository : IApiConfigRepositoryBase<evnerix_project_machine_node>
    {
        IPagedCollectionResult<ResponseMachineNode> GetData(RequestMachineNode condition, int pid);
    }
}
