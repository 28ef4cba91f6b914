namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Body for adding a document. No member is marked Required, so a value-type field that is left
    /// out arrives as 0.
    /// </summary>
    public class RequestAddDocument
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 下载地址
        /// </summary>
        public string url { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// p机台寿命表示文件版本
        /// </summary>
        public int machine_life { get; set; }

        /// <summary>
        /// 机台数量
        /// </summary>
        public string amount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 已选机台数量
        /// </summary>
        public int sel_machine { get; set; }

        /// <summary>
        /// 关联部分id
        /// </summary>
        public string sectionid { get; set; }

        /// <summary>
        /// 关联机台类型id
        /// </summary>
        public string machinetypeid { get; set; }
    }
}
