/*
 * Exposes evnerix_project_parameter_extend rows through members inherited from
 * ApiConfigRepositoryBase and adds none of its own.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    class EvnerixProjectParameterExtendRepository : ApiConfigRepositoryBase<Entities.evnerix_project_parameter_extend>, IEvnerixProjectParameterExtendRepository
    {
        public EvnerixProjectParameterExtendRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
