/*
 * Repository for company rows that relies entirely on ApiConfigRepositoryBase for queries and
 * saves, keeping only its own reference to the context.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixCompanyRepository:ApiConfigRepositoryBase<evnerix_company>, IEvnerixCompanyRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixCompanyRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
