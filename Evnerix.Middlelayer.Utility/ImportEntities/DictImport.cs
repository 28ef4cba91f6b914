/*
 * Describes dictionary rows for spreadsheet import, with category, key, value and creation-time
 * columns; DictList extends the template with a sequence-number column.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Creation time is the only column here marked DonnetValidate and DonnetCreate; the other
    /// three columns carry just their header.
    /// </summary>
    public class DictTemplate : ImportBase
    {

        /// <summary>
        /// 分类
        /// </summary>
        [ExcelColumn("分类")]
        public string cat { get; set; }

        /// <summary>
        /// 键
        /// </summary>
        [ExcelColumn("键")]
        public string dkey { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        [ExcelColumn("值")]
        public string dval { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [ExcelColumn("创建时间")]
        [DonnetValidate]
        [DonnetCreate]
        public string creattime { get; set; }


    }
    /// <summary>
    /// Inherits all four template columns and adds 序号, which is marked DonnetCreate but not
    /// DonnetValidate.
    /// </summary>
    public class DictList : DictTemplate
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetCreate]
        public int No { get; set; }
    


    }

}
