/*
 * Declares the repository contract for evnerix_andon_info records. On top of the shared TPM base
 * members it adds a paged andon listing, per-machine cost time, a count for one AndonState, work
 * order text generation, handling an andon, and an OEE lookup over a time window and a list of
 * sections.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Extensions;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.ModuleEnum;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IEvnerixAndonInfoRepository : ITpmRepositoryBase<evnerix_andon_info>
    {
        IPagedCollectionResult<ResponseAndon> GetData(RequestAndon condition, int projectid);
        ResponseAndonInfoByMachine GetCostTimeByMachineid(RequestAndon condition, int projectid);
        int GetCountByType(AndonState state, int projectid);
        string WorkOrderGenerator(int projectid);
        /// <summary>
        /// Takes pid, cid and uid as separate ints next to the request and reports the outcome only
        /// as a bool.
        /// </summary>
        bool HandleAndon(RequestHandleAndon req, int pid, int cid, int uid);
        /// <summary>
        /// Unlike the other members here it takes no project id; its only inputs are the DateTime
        /// window and the section ids.
        /// </summary>
        List<evnerix_project_auto_calculation_data_ttlEx> GetOee(DateTime start, DateTime end, List<int> sections);
    }
}
