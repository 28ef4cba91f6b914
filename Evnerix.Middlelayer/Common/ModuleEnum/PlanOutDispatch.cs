/*
 * Report states from UnReport = 1, then implicitly reported 2, approved 3, rejected 4 and voided
 * 5.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PlanOutDispatch
    {
        [Description("未报工")]
        UnReport = 1,

        [Description("已报工")]
        HasReport,

        [Description("审核以通过")]
        Reviewed,

        [Description("审核未通过")]
        UnReviewed,

        [Description("已作废")]
        Voided
    }
}
