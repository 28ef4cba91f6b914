/*
 * Basket position state: 0, the default, marks a replaced or cancelled loading; 1 is normal and 2
 * is complete.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum BasketPosition_Status
    {
        [Description("被更换/撤销上料")]
        Deleted = 0,

        [Description("正常")]
        validate = 1,

        [Description("完成")]
        isComplated = 2,
    }
}
