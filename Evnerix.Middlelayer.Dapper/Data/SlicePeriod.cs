/*
 * Holds a starttime and endtime pair; nothing checks their order.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
    public class SlicePeriod
    {
        public DateTime starttime { get; set; }
        public DateTime endtime { get; set; }
    }
}
