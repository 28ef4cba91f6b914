using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// Id and title pair.
    /// </summary>
    public class ResponseIdTitle
    {
        public int id { get; set; }
        public string title { get; set; }
    }
}
