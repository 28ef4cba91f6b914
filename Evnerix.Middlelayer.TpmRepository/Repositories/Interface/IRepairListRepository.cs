/*
 * Declares the repository contract for evnerix_project_repair_list rows; it adds no members beyond
 * the shared TPM base.
 */
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Paged;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IRepairListRepository : ITpmRepositoryBase<evnerix_project_repair_list>
    {

    }
}
