/*
 * Where a production order came from: manual entry is 1, Excel import 2 and ERP interface 3.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 生产订单来源
    /// </summary>
    public enum PlanSource
    {
        [Description("手动添加")]
        Manual = 1,

        [Description("Excel导入")]
        ExcelImport = 2,

        [Description("ERP对接")]
        ErpInterface = 3
    }
}
