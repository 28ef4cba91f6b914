using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 物料类型 row with its parent's name.
    /// </summary>
    public class MaterialType
    {
        public int id { get; set; }
        public string name { get; set; }
        public int pid { get; set; }
        public string pname { get; set; }
        public string tcode { get; set; }
    }
}
