/*
 * Extends the generic repository for evnerix_project_user with member info keys and their values,
 * and app key and mobile lookups. It also adds an online refresh and check, the machines of a
 * member, and the project manager for a project.
 */
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Requests;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectUserRepository : IApiConfigRepositoryBase<evnerix_project_user>
    {
        IEnumerable<IdTitle> GetUserInfoKey(int mid, int projectid);
        /// <summary>
        /// Takes ProjectUserKeyValue items for one mid with no project id, and answers with a
        /// ResponseKeyValueResult rather than a bool.
        /// </summary>
        ResponseKeyValueResult AddProjectUserKeyValue(int mid, IList<ProjectUserKeyValue> keyValues);
        bool DeleteProjectUserKeyValue(int id);
        int UpdateUserAppKey(int mid, string appKey, int projectId);
        string GetUserAppKey(int mid, int projectId);
        string GetUserMobile(int mid, int projectId);
        int RefreshOnLine(int mid, int projectId);
        /// <summary>
        /// Adds a string key to the mid and project id pair and returns only a bool.
        /// </summary>
        bool IsOnlie(int mid, int projectId, string key);
        /// <summary>
        /// Argument order is pid then mid, the reverse of the mid-first calls above; both are ints,
        /// so swapping them still compiles.
        /// </summary>
        List<evnerix_project_machine> GetMachinesByMid(int pid, int mid);
        evnerix_project_user GetProjectManager(int projectId);
    }
}
