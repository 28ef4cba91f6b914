using System.Collections.Generic;
using Evnerix.Middlelayer.Utility.ImportEntities;

namespace Evnerix.Middlelayer.Utility.ExcelImport
{
    /// <summary>
    /// One row of the fixed-layout cycle time sheet: the level titles, then the BeatSetList
    /// columns in their order.
    /// </summary>
    public class BeatSetEntity : BeatSetList
    {
        public List<string> Levels { get; set; }

        public BeatSetEntity()
        {
            this.Levels = new List<string>();
        }
    }
}
