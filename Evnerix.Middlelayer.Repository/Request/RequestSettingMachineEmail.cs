using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 配置邮箱通知
    /// </summary>
    public class RequestSettingMachineEmail
    {
        /// <summary>
        /// 设备Ids
        /// </summary>
        public List<int> Mids { get; set; }

        /// <summary>
        /// 用户mids
        /// </summary>
        public List<int> Users { get; set; }
    }

    /// <summary>
    /// Sets the notified users for a single machine, while RequestSettingMachineEmail takes a list
    /// of machine ids.
    /// </summary>
    public class RequestModifySettingMachineEmail
    {
        /// <summary>
        /// 设备mid
        /// </summary>
        public int MachineId { get; set; }

        /// <summary>
        /// User mids to notify for this machine.
        /// </summary>
        public List<int> Users { get; set; }
    }
}
