/*
 * A recursive tree node: children holds nodes of this same type, so one root object can carry a
 * whole tree. Each node also carries display flags and online, offline and count figures.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 部门/设备树节点: value is the section id, or the machine id on machine nodes.
    /// </summary>
    public class ResponseGetSectionTree
    {
        public int value { get; set; }
        public string label { get; set; }
        public int levelid { get; set; }
        public int machineid { get; set; }
        public int machinelevel { get; set; }
        public int attrubution { get; set; }
        public bool expand { get; set; }
        public bool disabled { get; set; }
        /// <summary>
        /// The @ only lets the C# keyword be used as a name; the property itself is called checked.
        /// </summary>
        public bool @checked { get; set; }
        public string acc_text_value { get; set; }
        public int right_article_num { get; set; }
        public double right_foot_online { get; set; }
        public double right_foot_offline { get; set; }
        /// <summary>
        /// An auto-property with no initializer starts as null, so a leaf may hold null or an empty
        /// list, and readers should handle both.
        /// </summary>
        public List<ResponseGetSectionTree> children { get; set; }
    }
}
