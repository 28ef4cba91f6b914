using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 添加设备归属的请求实体
    /// 1、第一步：添加设备（设备名称、设备归属）：保存数据库
    /// 2、第二步，资产选择：调用资产添加接口
    /// </summary>
    public class RequestAddMachineAttribution
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        public int machine{ get; set; }

        /// <summary>
        /// 父级
        /// </summary>
        public int parent { get; set; }

        /// <summary>
        /// 设备归属
        /// </summary>
        public int attribution { get; set; }

        /// <summary>
        /// 工位
        /// </summary>
        public int station { get; set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 资产设备id
        /// </summary>
        public int sparepart_id { get; set; }
    }
}
