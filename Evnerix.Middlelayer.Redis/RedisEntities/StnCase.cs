/*
 * Wraps a single list of integers; Value stays null until it is assigned.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    public class StnCase
    {
        public List<int> Value { get; set; }
    }
}
