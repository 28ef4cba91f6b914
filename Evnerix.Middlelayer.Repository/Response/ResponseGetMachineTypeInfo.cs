namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// A machine type with its parent's title.
    /// </summary>
    public class ResponseGetMachineTypeInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 父类型
        /// </summary>
        public int parentid { get; set; }
        /// <summary>
        /// 层级名称
        /// </summary>
        public string pretitle { get; set; }
        /// <summary>
        /// 层级备注
        /// </summary>
        public string description { get; set; }

        public string title { get; set; }
    }
}
