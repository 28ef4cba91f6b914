/*
 * Basket operation kinds: loading, reporting, basket transfer, edit and inspection take 1 to 5,
 * and cancelling a loading takes 10.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum Basket_Status
    {
        [Description("上料")]
        upload = 1,

        [Description("报工")]
        report = 2,

        [Description("转框")]
        Change = 3,

        [Description("修改")]
        Modify=4,

        [Description("检验")]
        QC = 5,

        [Description("取消上料")]
        CancelUpload = 10,
    }
}
