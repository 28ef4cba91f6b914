/*
 * Nests per-spindle tool orderings. ToolCycleSort holds a list of SpindleSequence, and each one
 * gives a spindle number, an iscfg flag and its tool ids as integers in list order. No list is
 * created here, so each starts null.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// 刀具周期使用的排序存储刀具号，用于hbase中，在redis中取值过后转为JSON,
    /// </summary>
    public class ToolCycleSort
    {
        public List<SpindleSequence> spindle { get; set; }
    }
    /// <summary>
    /// 主轴
    /// </summary>
    public class SpindleSequence
    {
        public int no { get; set; }

        /// <summary>
        /// 是否已配置 0-未配置，1-已配置
        /// </summary>
        public int iscfg { get; set; }
        public List<int> tools { get; set; }
    }
}
