using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// A user for selection: id is the member id, text "name work_code".
    /// </summary>
    public class ResponseGetUserCode
    {
        public int id { get; set; }
        public string text { get; set; }
    }
}
