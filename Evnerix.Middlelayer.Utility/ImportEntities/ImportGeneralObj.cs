/*
 * Holds a generic import shape made of three parallel string lists for headers, items and values.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Each property is a List&lt;string&gt; tagged with an English header, not a single-cell
    /// Chinese-headed column, and each list starts null.
    /// </summary>
    public class ImportGeneralObj : ImportBase
    {

        /// <summary>
        /// 表头
        /// </summary>
        [ExcelColumn("Head")]
        public List<string> Head { get; set; }
        /// <summary>
        /// 项目
        /// </summary>
        [ExcelColumn("Item")]
        public List<string> Items { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        [ExcelColumn("Value")]
        public List<string> Values { get; set; }
    }
}
