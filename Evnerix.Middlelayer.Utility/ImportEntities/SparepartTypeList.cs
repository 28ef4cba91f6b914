using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Spare part type path, one title per level; a level is read only when the one above it is
    /// given. The fourth level keeps its spelling LevelThourType.
    /// </summary>
    public class SparepartTypeList : ImportBase
    {
        [ExcelColumn("一级类型")]
        [EmptyValidate("LevelOneTypeIsEmpty")]
        public string LevelOneType { get; set; }

        [ExcelColumn("二级类型")]
        public string LevelTwoType { get; set; }

        [ExcelColumn("三级类型")]
        public string LevelThreeType { get; set; }

        [ExcelColumn("四级类型")]
        public string LevelThourType { get; set; }

        [ExcelColumn("五级类型")]
        public string LevelFiveType { get; set; }
    }
}
