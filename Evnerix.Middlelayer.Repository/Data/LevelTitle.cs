/*
 * Pairs an earlier and a later department level, each held as a numeric level and a title.
 */
namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 部门层级结构体
    /// </summary>
    public class LevelTitle {
        public int PreLevel { get; set; }

        public string PreTitle { get; set; }

        public int Lastlevel { get; set; }

        public string LastTitle { get; set; }
    }
}
