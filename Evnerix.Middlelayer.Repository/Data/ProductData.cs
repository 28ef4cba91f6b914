namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 产品信息实体类
    /// </summary>
    public class ProductData {
        /// <summary>
        /// 产品图号
        /// </summary>
        public string drawingcode { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// id
        /// </summary>
        public int id { get; set; }
    }
}
