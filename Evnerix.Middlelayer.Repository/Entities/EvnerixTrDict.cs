/*
 * Dictionary row of category, key and value strings scoped by projectId, with createtime stored as
 * an int rather than a DateTime.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class EvnerixTrDict : ConfigEntityBase
    {
        public EvnerixTrDict()
        {

        }
        public String cat { get; set; }
        public String dkey { get; set; }
        public String dval { get; set; }
        public int createtime { get; set; }
        public int projectId { get; set; }
    }
}
