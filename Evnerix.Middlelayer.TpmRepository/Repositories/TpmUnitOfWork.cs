using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    /// <summary>
    /// Unit of work bound to the ApiTpmDbContext and the shared ApiConfigDbContext, so the TPM and
    /// config repositories registered beside each other commit together.
    /// </summary>
    internal class TpmUnitOfWork : UnitOfWork
    {
        private readonly ApiConfigDbContext _configContext;

        public TpmUnitOfWork(ApiTpmDbContext context, ApiConfigDbContext configContext) : base(context)
        {
            _configContext = configContext;
        }

        public override int Commit() => base.Commit() + _configContext.SaveChanges();

        public override async System.Threading.Tasks.Task<int> CommitAsync() => await base.CommitAsync() + await _configContext.SaveChangesAsync();
    }
}
