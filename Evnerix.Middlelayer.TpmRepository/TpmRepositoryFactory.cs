/*
 * Registers the data layer with dependency injection. That covers the base repository assembly's
 * repositories, this assembly's repositories, both database contexts, and TpmUnitOfWork as the
 * IUnitOfWork. Everything goes through Initialization on the lazily created Instance.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Repositories;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using System;
using System.Reflection;

namespace Evnerix.Middlelayer.TpmRepository
{
    public class TpmRepositoryFactory
    {
        static TpmRepositoryFactory _factory;

        /// <summary>
        /// Created on first read and reused for every later read.
        /// </summary>
        public static TpmRepositoryFactory Instance => _factory ?? (_factory = new TpmRepositoryFactory());

        public void Initialization(IServiceCollection services)
        {
            RepositoryFactory.Instance.DiRepositories(services, typeof(IApiConfigRepositoryBase<>));
            DiRepositories(services, typeof(ITpmRepositoryBase<>));

            services.AddDbContext<ApiConfigDbContext>();
            // Registered without an options action, so OnConfiguring supplies the provider.
            // AddDbContext makes the context scoped.
            services.AddDbContext<ApiTpmDbContext>();
            // Scoped like the contexts, so each scope gets one unit of work.
            services.AddScoped(typeof(IUnitOfWork), typeof(TpmUnitOfWork));
        }

        public void DiRepositories(IServiceCollection services, Type moduleType)
        {
            // Loads the assembly containing this class, so only repository classes compiled into
            // it are scanned; moduleType does not choose the assembly.
            Assembly asmb = Assembly.Load(this.GetType().Assembly.GetName());
            Type[] types = asmb.GetTypes();
            foreach (var item in types)
            {
                if (typeof(IRepository).IsAssignableFrom(item) && item.IsClass && !item.IsAbstract)
                {
                    var inters = item.GetInterfaces();
                    foreach (var m in inters)
                    {
                        // Each concrete IRepository class is registered as scoped under every
                        // non-generic interface it implements, except IRepository and any
                        // interface whose Name equals moduleType's. If two classes share an
                        // interface, a single resolve returns the last one registered.
                        if (!m.IsGenericType && m != typeof(IRepositoryBase<>) && m != typeof(IRepository) && m.Name != moduleType.Name)
                            services.AddScoped(m, item);
                    }
                }
            }
        }
    }
}
