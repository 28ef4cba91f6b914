/*
 * Pairs an int id and a group string with machineid, which is a string rather than an int.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// A dashboard machine group.
    /// </summary>
    public class ResponseMachineGroup
    {
        public int id { get; set; }
        public string group { get; set; }
        public string machineid { get; set; }
    }
}
