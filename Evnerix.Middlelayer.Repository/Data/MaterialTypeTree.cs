/*
 * A node of the material type tree: pid holds the parent's id, and children holds the nodes under
 * it, which stays null until it is set.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 物料类型树节点.
    /// </summary>
    public class MaterialTypeTree
    {
        public int id { get; set; }
        public string name { get; set; }
        public int pid { get; set; }
        public bool open { get; set; }
        public List<MaterialTypeTree> children { get; set; }
    }
}
