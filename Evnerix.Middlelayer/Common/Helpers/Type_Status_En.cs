using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.Helpers
{
    /// <summary>
    /// 料框类型
    /// </summary>
    public enum Type_Status_En
    {
        /// <summary>
        /// 工单
        /// </summary>
        [Description("Work order")]
        workCode=1,
        /// <summary>
        /// 料框
        /// </summary>
        [Description("Material frame")]
        basket=2,
        /// <summary>
        /// 模具
        /// </summary>
        [Description("moulds")]
        moulds=3,
        /// <summary>
        /// 箱子
        /// </summary>
        [Description("box")]
        box=4
    }
}
