/*
 * Declares the repository contract for evnerix_andon_plan rows, with only the shared TPM base
 * members.
 */
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IEvnerixAndonPlan : ITpmRepositoryBase<evnerix_andon_plan>
    {

    }
}
