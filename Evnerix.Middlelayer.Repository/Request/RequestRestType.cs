/*
 * RequestRestType holds a rest-type entry, RequestRestTypes adds its id, and RequestAllRestType
 * carries only id and name.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestRestType 
    {
        public string name { get; set; }
        public int range { get; set; }
        /// <summary>
        /// Start and end times are plain strings, unlike the DateTime addTime.
        /// </summary>
        public string startTime { get; set; }
        public string endTime { get; set; }
        public DateTime addTime { get; set; }
        public int uid { get; set; }
        public int projectid { get; set; }
    }

    public class RequestRestTypes : RequestRestType
    {
        public int id { get; set; }
    }

    public class RequestAllRestType
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
