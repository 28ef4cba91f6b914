/*
 * Builds a tree of value and label nodes. Each node keeps its children in a list that the
 * constructor creates, so Add can attach a child at once.
 */
using Evnerix.Middlelayer.Repository.Request;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 定义类型输出
    /// </summary>
    public class ResponseTypeTree
    {
        public ResponseTypeTree()
        {
            //初始化children,方便添加Child的时候使用
            if (this.children == null)
            {

                this.children = new List<ResponseTypeTree>();
            }
        }
        /// <summary>
        /// Id值 
        /// </summary>
        public int value { get; set; }

        /// <summary>
        /// Display text for the node.
        /// </summary>
        public string label { get; set; }
        /// <summary>
        /// 节点下的数据
        /// </summary>
        public List<ResponseTypeTree> children { get; set; }

        /// <summary>
        /// 添加节点的时候使用。
        /// </summary>
        /// <param name="child"></param>
        public void Add(ResponseTypeTree child)
        {
            // Throws if children was set to null after construction.
            this.children.Add(child);
        }

    }
}
