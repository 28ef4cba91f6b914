using System.Collections.Generic;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// Lists and counts start empty and zero, so a user with nothing open still gets empty arrays
    /// instead of null.
    /// </summary>
    public class ResponseAppIndexItem
    {
        /// <summary>
        /// 未解决异常列表
        /// </summary>
        public List<ItemModel> abnormallist { get; set; } = new List<ItemModel>();

        /// <summary>
        ///  未解决异常数量
        /// </summary>
        public int abnormalcount { get; set; } = 0;

        /// <summary>
        /// 待办列表
        /// </summary>
        public List<ItemModel> todolist { get; set; } = new List<ItemModel>();

        /// <summary>
        /// 待办数量
        /// </summary>
        public int todocount { get; set; } = 0;

    }

    /// <summary>
    /// Location starts as an empty list, so serialising an item with no position gives [] rather
    /// than null.
    /// </summary>
    public class ItemModel
    {

        /// <summary>
        /// 单号
        /// </summary>
        public int itemid { get; set; }


        /// <summary>
        /// 单号内容
        /// </summary>
        public string content { get; set; }

        /// <summary>
        /// 类型 0 异常 1待办 2 点检类型
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        public List<string> Location { get; set; } = new List<string>();

    }
}
