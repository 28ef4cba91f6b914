using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// Id (as text) and display text pair.
    /// </summary>
    public class ResponseIdText
    {
        public string id { get; set; }
        public string Text { get; set; }
    }
}
