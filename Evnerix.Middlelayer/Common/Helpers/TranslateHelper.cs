/*
 * Returns UI text for a TranslateEnEnum key. In Chinese mode the text comes from a fixed
 * dictionary; in English mode, and for any key the dictionary lacks, it comes from the member's
 * Description via EnumHelper.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Common.Helpers
{
    /// <summary>
    /// 按项目语言取文本：英文取TranslateEnEnum的Description，中文取对应的中文文本
    /// </summary>
    public class TranslateHelper
    {
        /// <summary>
        /// The dictionary is static, so all instances share it. A TranslateEnEnum member with no
        /// entry here shows its Description even in Chinese mode.
        /// </summary>
        private static readonly Dictionary<TranslateEnEnum, string> Chinese = new Dictionary<TranslateEnEnum, string>
        {
            { TranslateEnEnum.TR_MATERIALS_MANGVIEW_LIST_YES, "是" },
            { TranslateEnEnum.TR_MATERIALS_MANGVIEW_LIST_NO, "否" },
            { TranslateEnEnum.MeasurainspectorAllMaterials, "全部物料" },
            { TranslateEnEnum.MoreThanMinutes, "分钟未处理，请" },
            { TranslateEnEnum.IncomeTask, "接单" },
            { TranslateEnEnum.MiscellaneousFaults, "其他故障" },
            { TranslateEnEnum.RepairTimeoutTitle, "维保超时" },
            { TranslateEnEnum.PlanAlert, "维保计划已超时，请及时处理" },
            { TranslateEnEnum.TpmTodayTitle, "今日维保任务" },
            { TranslateEnEnum.TpmTodayYou, "您今天有" },
            { TranslateEnEnum.TpmTodayUndone, "项维保任务未完成" },
            { TranslateEnEnum.Report, "报修" },
        };

        private readonly bool isEn;

        public TranslateHelper(bool isEn)
        {
            this.isEn = isEn;
        }

        public string GetTranslateText(TranslateEnEnum key)
        {
            // With isEn false, key Report gives "报修"; with isEn true it gives Report's
            // Description, or the name "Report" if the member has none.
            if (!isEn && Chinese.TryGetValue(key, out var text))
            {
                return text;
            }
            return EnumHelper.GetEnumDesc(key);
        }
    }
}
