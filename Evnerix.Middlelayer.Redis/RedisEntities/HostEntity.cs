/*
 * Pairs a host with a port, both kept as plain strings.
 */
namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    public class HostEntity : RedisEntityBase
    {
        public string Host { get; set; }


        public string Port { get; set; }
    }
}
