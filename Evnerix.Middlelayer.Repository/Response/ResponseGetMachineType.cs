namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// A machine type with its parent and how many machines it has.
    /// </summary>
    public class ResponseGetMachineType
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 机台类型编号
        /// </summary>

        public string t1 { get; set; }
        /// <summary>
        /// 机台类型名称
        /// </summary>
        public string t2 { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 父类型
        /// </summary>
        public int parentid { get; set; }
        /// <summary>
        /// 机台数量
        /// </summary>
        public int nums { get; set; }

    }
}
