/*
 * Defines reference data for a tool. ToolRefrence ties a node list to a mid, spindle, tool and pn.
 * Each ToolRefrenceNode names a span by begin and end time strings, with a picture index and a
 * guid. ToolReferenceSample groups a section count, two-level lists of integer loads and double
 * seconds, and CfgItem entries that repeat a node's fields without the guid.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    public class ToolRefrence
    {
        public int mid { get; set; }
        public string spindle { get; set; }
        public string tool { get; set; }
        public string pn { get; set; }
        public List<ToolRefrenceNode> node { get; set; }
    }

    public class ToolRefrenceNode 
    {
        public int id { get; set; }
        public int picIndex { get; set; }
        public string name { get; set; }
        public string beginTime { get; set; }
        public string endTime { get; set; }
        public string guid { get; set; }


    }
    /// <summary>
    /// 转抽样样本结构
    /// </summary>
    public class ToolReferenceSample
    {
        /// <summary>
        /// using FV generated 
        /// </summary>
        public int sections { get; set; }

        /// <summary>
        /// using REST getsample
        /// </summary>
        public List<List<int>> spindle_load_list { get; set; }
        /// <summary>
        /// using REST getsample
        /// </summary>
        public List<List<double>> time_seconds_list { get; set; }
        public List<CfgItem> items { get; set; }

        /// <summary>
        /// Only items is created here; the two nested lists stay null until they are set.
        /// </summary>
        public ToolReferenceSample()
        {
            items = new List<CfgItem>();
        }
    }

    public class CfgItem
    {
        public int id { get; set; }
        public string name { get; set; }
        public string beginTime { get; set; }
        public string endTime { get; set; }
        public int picIndex { get; set; }
    }
}
