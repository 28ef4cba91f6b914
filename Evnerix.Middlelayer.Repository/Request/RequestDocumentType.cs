namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Document type entry. Per the existing comment, id carries a selectable flag of 1 or 0 rather
    /// than a row key.
    /// </summary>
    public class RequestDocumentType
    {
        /// <summary>
        /// 文档类型是否可选 1是 0否
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 文档类型
        /// </summary>
        public string title { get; set; }
    }
}
