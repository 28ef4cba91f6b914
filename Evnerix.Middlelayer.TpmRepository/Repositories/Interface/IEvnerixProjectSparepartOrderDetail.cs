/*
 * Declares the repository contract for evnerix_project_sparepart_order_detail rows; it adds no
 * members beyond ITpmRepositoryBase and IRepositoryBase.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IEvnerixProjectSparepartOrderDetail : ITpmRepositoryBase<evnerix_project_sparepart_order_detail>
    {

    }
}
