/*
 * Registers the repository layer with dependency injection. Initialization scans this assembly for
 * repository classes, then adds ApiConfigDbContext and binds IUnitOfWork to ApiConfigUnitOfWork,
 * all as scoped services so one request shares one context.
 */
using System;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository
{
    public class RepositoryFactory
    {
     
        private static RepositoryFactory _factory;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static RepositoryFactory Instance => _factory ?? (_factory = new RepositoryFactory());

        public void Initialization(IServiceCollection services)
        {
            //注入所有数据库仓储
            DiRepositories(services, typeof(IApiConfigRepositoryBase<>));

            services.AddDbContext<ApiConfigDbContext>();
            services.AddScoped(typeof(IUnitOfWork), typeof(ApiConfigUnitOfWork));
            
        }
        /// <summary>
        /// 依赖注入Repositories
        /// </summary>
        public void DiRepositories(IServiceCollection services, Type moduleType)
        {
            var types = Assembly.Load(GetType().Assembly.GetName()).GetTypes();
            foreach (var type in types)
            {
                // Only concrete classes implementing IRepository qualify. Each of their
                // non-generic interfaces, except IRepository and one named like moduleType, is
                // bound to the class as scoped, so one class can serve several interfaces.
                if (typeof(IRepository).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
                {
                    var interfaceTypes = type.GetInterfaces();
                    foreach (var interfaceType in interfaceTypes)
                    {
                        if (!interfaceType.IsGenericType && interfaceType != typeof(IRepository) &&
                            interfaceType.Name != moduleType.Name)
                        {
                            services.AddScoped(interfaceType, type);
                        }
                    }
                }
            }
        }
    }
}
