// Stand-in for the Consul .NET client (namespace Consul): only the members the host's
// RegisterConsul uses. No Consul agent can be had here, so the agent keeps the registered
// services in memory, per Consul address, instead of sending them over HTTP.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Consul
{
    public class ConsulClientConfiguration
    {
        public Uri Address { get; set; } = new Uri("http://127.0.0.1:8500");
    }

    public class ConsulClient : IDisposable
    {
        public ConsulClient(Action<ConsulClientConfiguration> configOverride)
        {
            Config = new ConsulClientConfiguration();
            configOverride?.Invoke(Config);
            Agent = new Agent(Config.Address);
        }

        public ConsulClientConfiguration Config { get; }
        public Agent Agent { get; }

        public void Dispose()
        {
        }
    }

    public class Agent
    {
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, AgentServiceRegistration>> agents =
            new ConcurrentDictionary<string, ConcurrentDictionary<string, AgentServiceRegistration>>();

        private readonly ConcurrentDictionary<string, AgentServiceRegistration> services;

        internal Agent(Uri address)
        {
            services = agents.GetOrAdd(address.GetLeftPart(UriPartial.Authority), _ => new ConcurrentDictionary<string, AgentServiceRegistration>());
        }

        /// <summary>Registers (or replaces, by ID) a service on this agent.</summary>
        public Task ServiceRegister(AgentServiceRegistration service)
        {
            if (string.IsNullOrEmpty(service?.Name))
            {
                throw new ArgumentException("service name is required", nameof(service));
            }
            services[service.ID ?? service.Name] = service;
            return Task.CompletedTask;
        }

        public Task ServiceDeregister(string serviceID)
        {
            services.TryRemove(serviceID, out _);
            return Task.CompletedTask;
        }

        /// <summary>The services registered on this agent.</summary>
        public Task<Dictionary<string, AgentServiceRegistration>> Services()
        {
            return Task.FromResult(services.ToDictionary(s => s.Key, s => s.Value));
        }
    }

    public class AgentServiceRegistration
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string[] Tags { get; set; }
        public int Port { get; set; }
        public string Address { get; set; }
        public AgentServiceCheck[] Checks { get; set; }
    }

    public class AgentServiceCheck
    {
        public string HTTP { get; set; }
        public TimeSpan? Interval { get; set; }
        public TimeSpan? Timeout { get; set; }
        public TimeSpan? DeregisterCriticalServiceAfter { get; set; }
    }
}
