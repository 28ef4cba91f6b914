/*
 * Config repository for project parameters. AddParameter takes each field as a separate argument,
 * with selectValue as a list of key/value pairs, and reports the result as a bool.
 */
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectParameterRepository : IApiConfigRepositoryBase<Entities.evnerix_project_parameter>
    {
        bool AddParameter(string name, string module, string type, string unit, string category, string code, IEnumerable<Request.RequestKeyValue> selectValue, int projectId, string description);
    }
}
