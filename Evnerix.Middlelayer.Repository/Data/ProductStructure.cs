using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 产品结构 node: serial_number is dotted (1.2.10) below pid.
    /// </summary>
    public class ProductStructure
    {
        public int id { get; set; }
        public int pid { get; set; }
        public string serial_number { get; set; }
    }
}
