/*
 * Models a department hierarchy. LevelSectionTree is a node whose children list nests further
 * nodes. ResponseLevelSectionChildren wraps a sequence of nodes, and ResponseLevelSectionList
 * starts with an empty list of tree lists. IdTitle is a small id-title pair.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data {
    public class IdTitle {
        public int id { get; set; }
        public string title { get; set; }
    }
    /// <summary>
    /// 层级树集合
    /// </summary>
    public class ResponseLevelSectionChildren {
        public IEnumerable<LevelSectionTree> children { get; set; }
        /// <summary>
        /// Stores the sequence as given without copying or enumerating it. A lazy query therefore
        /// runs only when children is read, and a null argument stays null.
        /// </summary>
        public ResponseLevelSectionChildren(IEnumerable<LevelSectionTree> tree) {
            this.children = tree;
        }
    }

    /// <summary>
    /// 部门及机床树返回集合
    /// </summary>
    public class ResponseLevelSectionList {
        public List<ResponseLevelSectionTreeList> sectionTree { get; set; }
        public ResponseLevelSectionList() {
            this.sectionTree = new List<ResponseLevelSectionTreeList>();
        }

    }

    /// <summary>
    /// 层级树节点
    /// </summary>
    public class LevelSectionTree {
        public int id { get; set; }
        public int pid { get; set; }
        public string name { get; set; }
        public string title { get; set; }
        public int levelId { get; set; }
        public bool open { get; set; }
        public bool disabled { get; set; }
        /// <summary>
        /// children has no initializer, so a leaf may carry null rather than an empty list. Code
        /// that walks the tree must check for null before recursing.
        /// </summary>
        public List<LevelSectionTree> children { get; set; }
    }
}
