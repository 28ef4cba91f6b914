using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// Id and name pair.
    /// </summary>
    public class ResponseIdName
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
