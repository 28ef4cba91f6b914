/*
 * Row joining the integer fields machineid, server, mid and project with a DateTime, plus the
 * inherited id and status.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class EvnerixProjectEmailMachine : ConfigEntityBase
    {
        public EvnerixProjectEmailMachine()
        {

        }
        public int machineid { get; set; }
        public int server { get; set; }
        public int mid { get; set; }
        public int project { get; set; }
        public DateTime time { get; set; }
    }
}
