/*
 * Declares the repository contract for ProjectOutsourcedMaintenanceEntity. It adds one paged
 * ResponseProjectOutsourcedMaintenance listing.
 */
using Microsoft.EntityFrameworkCore;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IProjectOutsourcedMaintenanceRepository : ITpmRepositoryBase<ProjectOutsourcedMaintenanceEntity>
    {
        /// <summary>
        /// Unlike the other paged listings declared here, it takes no separate project id, page or
        /// pagesize. Anything it filters or pages by has to be carried inside the request object.
        /// </summary>
        IPagedCollectionResult<ResponseProjectOutsourcedMaintenance> GetPagedList(RequestProjectOutsourcedMaintenance req);
    }
}
