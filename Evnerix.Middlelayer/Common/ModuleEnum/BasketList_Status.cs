/*
 * Basket list state: 1 is normal, 2 is locked at loading and 3 is locked at labelling.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum BasketList_Status
    {
        [Description("正常")]
        Normal = 1,

        [Description("上料锁定")]
        UploadLock = 2,

        [Description("打标锁定")]
        BindLabelLock = 3,
    }
}
