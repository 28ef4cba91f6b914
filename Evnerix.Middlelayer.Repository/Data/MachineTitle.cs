using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 机床名称及主轴信息
    /// </summary>
    public class MachineTitle : EntityBase {
        /// <summary>
        /// 机床ID
        /// </summary>
        public int MachineId { get; set; }
        /// <summary>
        /// 机床名称
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 机床编号
        /// </summary>
        public string Code {get;set;}
    }
}
