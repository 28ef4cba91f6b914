using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    /// <summary>
    /// Unit of work bound to the ApiTpmDbContext, so repositories sharing that context commit
    /// together.
    /// </summary>
    internal class TpmUnitOfWork : UnitOfWork
    {
        public TpmUnitOfWork(ApiTpmDbContext context) : base(context)
        {
        }
    }
}
