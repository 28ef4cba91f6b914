/*
 * Declares the repository contract for evnerix_project_procurement_process rows; it adds no
 * members, so every operation comes from ITpmRepositoryBase and IRepositoryBase.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IEvnerixProjectProcurementProcessRepository : ITpmRepositoryBase<evnerix_project_procurement_process>
    {

    }
}
