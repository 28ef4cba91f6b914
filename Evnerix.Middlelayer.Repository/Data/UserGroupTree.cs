/*
 * A node of the post and personnel tree, with the parent's id in pid; children has no initializer,
 * so it stays null until it is filled.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 岗位/人员树节点: mid is set on user nodes.
    /// </summary>
    public class UserGroupTree
    {
        public int id { get; set; }
        public int pid { get; set; }
        public int mid { get; set; }
        public string name { get; set; }
        public string title { get; set; }
        public bool spread { get; set; }
        public bool open { get; set; }
        public List<UserGroupTree> children { get; set; }
    }
}
