/*
 * Declares the repository contract for evnerix_andon_process rows. It adds a paged
 * ResponseAndonProcess listing filtered by name within a project, with explicit page and pagesize,
 * and a bool check over project, mid, group id and machine values.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IEvnerixAndonProcessRepository : ITpmRepositoryBase<evnerix_andon_process>
    {
        IPagedCollectionResult<ResponseAndonProcess> GetAndonProcessData(string name, int projectid, int page, int pagesize);
        bool CheckInfo(int projectid, int mid, int groupid, int machine);
    }
}
