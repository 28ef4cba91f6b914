/*
 * Client release row with version, name, program name, url and description strings, created and
 * updated DateTimes, and an integer client field.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_client_version : ConfigEntityBase
    {
        public evnerix_client_version()
        {

        }
        public String version { get; set; }
        public String name { get; set; }
        public String programname { get; set; }
        public String url { get; set; }
        public String desc { get; set; }
        public DateTime createtime { get; set; }
        public DateTime updatetime { get; set; }
        public int client { get; set; }
    }
}
