/*
 * Unit of work that is built on the API configuration database context and adds nothing to the
 * base UnitOfWork behaviour.
 */
namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class ApiConfigUnitOfWork : UnitOfWork
    {
        public ApiConfigUnitOfWork(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
