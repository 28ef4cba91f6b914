/*
 * Empty abstract base that adds no members, only a DataContract attribute.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    [DataContract]
    public abstract class RedisEntityBase
    {
    }
}
