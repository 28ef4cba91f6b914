/*
 * Attaches a list of ToolMSNode entries to a mid, spindle, tool and pn. Each node pairs an integer
 * type with threshold and percent, both kept as strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    public class ToolMS:RedisEntityBase
    {
        public int mid { get; set; }
        public string spindle { get; set; }
        public string tool { get; set; }
        public string pn { get; set; }
        public List<ToolMSNode> node { get; set; }
    }

    public class ToolMSNode
    {
        public int type { get; set; }
        public string threshold { get; set; }
        public string percent { get; set; }
    }

}
