/*
 * Two small data holders: a list of level names that starts empty so callers can add at once, and
 * a show flag with a row count.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Utility.ExcelImport
{
    public class LevelSectionEntity
    {
        public List<string> Levels { get; set; }

        public LevelSectionEntity()
        {
            this.Levels = new List<string>();
        }
    }

    public class MergeRow
    {
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool Show { get; set; }

        /// <summary>
        /// 几行
        /// </summary>
        public int Rows { get; set; }
    }
}
