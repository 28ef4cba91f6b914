/*
 * Shapes one machine row for a Gantt chart: its label, open flag, input and OK counts, order
 * number, and integer start, end, duration and progress values.
 */
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 查询Gante图信息
    /// </summary>
    public class GetMachineGanteInfo {
        public int id { set; get; }
        public int sectionId { get; set; }
        /// <summary>
        /// 机床名称
        /// </summary>
        public string text { set; get; }
        /// <summary>
        /// open starts true unless a caller or deserializer sets it.
        /// </summary>
        public bool open { set; get; } = true;
        public string partialFill { get; set; }
        /// <summary>
        /// 投入数量
        /// </summary>
        public int quanlity { get; set; }
        /// <summary>
        /// 合格数量
        /// </summary>
        public int okNumber { get; set; }
        public string orderNumber { set; get; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public int  startTime { get; set; }
        /// <summary>
        /// startTime, endTime and duration are ints, so any value stored here must fit in 32 bits.
        /// Nothing here checks that duration equals endTime minus startTime.
        /// </summary>
        public int endTime { get; set; }
        public int duration { get; set; }
        public int progress { get; set; }
    }
}
