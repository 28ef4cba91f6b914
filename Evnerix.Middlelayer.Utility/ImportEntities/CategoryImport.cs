using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Menu row read from a sheet. Ctype is an int, so that column must hold a whole number. Pid
    /// refers to a parent entry by its ID as text. Json and Header are read as plain text and not
    /// parsed in this shape. Open is a string, not a bool.
    /// </summary>
    public class CategoryTemplate : ImportBase
    {
        /// <summary>
        /// 父ID
        /// </summary>
        [ExcelColumn("父ID")]
        public string Pid { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [ExcelColumn("名称")]
        public string Name { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        [ExcelColumn("图标")]
        public string Image { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        [ExcelColumn("分类")]
        public int Ctype { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        [ExcelColumn("地址")]
        public string PostUrl { get; set; }

        /// <summary>
        /// 请求内容
        /// </summary>
        [ExcelColumn("请求内容")]
        public string Json { get; set; }


        /// <summary>
        /// 表头
        /// </summary>
        [ExcelColumn("表头")]
        public string Header { get; set; }
        /// <summary>
        /// 是否打开
        /// </summary>
        [ExcelColumn("是否打开")]
        public string Open { get; set; }

    }

    /// <summary>
    /// Adds a numbered No column marked DonnetCreate to the template's columns; it is not marked
    /// DonnetValidate.
    /// </summary>
    public class CategoryList : CategoryTemplate
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetCreate]
        public int No { get; set; }


    }


}
