/*
 * Checks the DI registrations of the repositories. Every interface in the repository interface
 * namespace must resolve from the fixture's provider, with one instance per scope. A provider
 * built by TpmRepositoryFactory must also serve the config repositories.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository;
using Xunit;

namespace Repository.Tests
{
    [Collection("cfgdb")]
    public class RegistrationTests
    {
        private readonly DbFixture _fx;
        public RegistrationTests(DbFixture fx) { _fx = fx; }

        /// <summary>The factory registers every repository under its own interface, scoped.</summary>
        [Fact]
        public void Every_repository_interface_resolves_once_per_scope()
        {
            var interfaces = typeof(IEvnerixProjectRepository).Assembly.GetTypes()
                .Where(t => t.IsInterface && !t.IsGenericType && t.Namespace == typeof(IEvnerixProjectRepository).Namespace).ToList();
            // Requiring more than 60 interfaces keeps the loop from passing with almost nothing to
            // check.
            Assert.True(interfaces.Count > 60);
            using var scope = _fx.Scope();
            using var other = _fx.Scope();
            foreach (var type in interfaces)
            {
                var repository = scope.ServiceProvider.GetService(type);
                Assert.True(repository != null, type.Name);
                // The same instance twice in one scope rules out transient, and a different
                // instance in another scope rules out singleton, which leaves scoped.
                Assert.Same(repository, scope.ServiceProvider.GetService(type));
                Assert.NotSame(repository, other.ServiceProvider.GetService(type));
            }
            Assert.NotNull(scope.ServiceProvider.GetService<IUnitOfWork>());
        }

        /// <summary>The host's Startup joins them through the TpmRepository factory, which registers the Repository ones too.</summary>
        [Fact]
        public void Host_factory_registers_the_config_repositories()
        {
            // This provider is separate from the fixture's, so the test checks
            // TpmRepositoryFactory's registrations on their own.
            var services = new ServiceCollection();
            TpmRepositoryFactory.Instance.Initialization(services);
            using var provider = services.BuildServiceProvider();
            using var scope = provider.CreateScope();
            var levels = scope.ServiceProvider.GetRequiredService<IEvnerixProjectLevelRepository>();
            // GetProjectListsWithout runs a real query through this provider, and no project it
            // lists may have an id of 0 or less.
            Assert.DoesNotContain(levels.GetProjectListsWithout(), p => p.id <= 0);
            Assert.NotNull(scope.ServiceProvider.GetRequiredService<IEvnerixProjectMachineRepository>());
        }
    }
}
