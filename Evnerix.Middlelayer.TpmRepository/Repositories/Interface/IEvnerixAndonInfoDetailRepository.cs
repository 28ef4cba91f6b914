/*
 * Declares the repository contract for evnerix_andon_info_detail rows, adding nothing beyond the
 * shared TPM repository base members.
 */
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IEvnerixAndonInfoDetailRepository : ITpmRepositoryBase<evnerix_andon_info_detail>
    {

    }
}
