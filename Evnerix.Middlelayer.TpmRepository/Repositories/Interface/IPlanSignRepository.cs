/*
 * Declares the repository contract for evnerix_project_plan_sign_ex rows, with only the shared TPM
 * base members.
 */
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IPlanSignRepository : ITpmRepositoryBase<evnerix_project_plan_sign_ex>
    {

    }
}
