using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 物料 id, name, part number and spec.
    /// </summary>
    public class ResponseTrMaterial
    {
        public int id { get; set; }
        public string name { get; set; }
        public string pn { get; set; }
        public string spec { get; set; }
    }
}
