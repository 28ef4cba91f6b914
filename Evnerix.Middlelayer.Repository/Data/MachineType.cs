namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 机床类型信息实体类
    /// </summary>
    public class MachineType : EntityBase {
        /// <summary>
        /// 机型Id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 机床类型英文简写
        /// </summary>
        public string t1 { get; set; }
        /// <summary>
        /// 机床类型中文全称
        /// </summary>
        public string t2 { get; set; }
        /// <summary>
        /// 机床类型描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 父机床类型id
        /// </summary>
        public int parentid { get; set; }
        /// <summary>
        /// 机床类型对应的机床数量
        /// </summary>
        public int nums { get; set; }
    }
}
