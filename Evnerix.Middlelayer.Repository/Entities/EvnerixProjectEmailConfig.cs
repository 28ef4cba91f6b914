/*
 * Email configuration row for a project: three text fields, a project number and a DateTime, plus
 * the inherited id and status.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class EvnerixProjectEmailConfig : ConfigEntityBase
    {
        public EvnerixProjectEmailConfig()
        {

        }
        public String send { get; set; }
        public String server { get; set; }
        public String code { get; set; }
        public int project { get; set; }
        public DateTime time { get; set; }
    }
}
