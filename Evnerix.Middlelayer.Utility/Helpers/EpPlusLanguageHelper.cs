/*
 * Holds one shared lookup from Chinese column headers to English ones. The Excel export code
 * checks whether an ExcelColumn name is a key here and, when its language setting is non-zero,
 * writes the English value instead. Names with no entry are written unchanged.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    /// <summary>
    /// Static only: the class has no instance members, and the dictionary is a public, non-readonly
    /// field, so entries added at runtime apply to every later export.
    /// </summary>
    public class EpPlusLanguageHelper
    {
        /// <summary>
        /// Keys must match the ExcelColumn name exactly, including the kind of bracket: 设备分类(一级)
        /// uses ASCII parentheses while 是否标准件（1-是，0-否） uses full-width ones. Each key may appear
        /// once, because the collection initializer calls Add and a repeated key throws while the
        /// static field is set up, so the first use of the class fails with
        /// TypeInitializationException. Values need not be unique: 设备名称 and 设备位置 both become
        /// Machine Line No., so two columns can share one English header.
        /// </summary>
        public static Dictionary<string, string> LanguageDictionary = new Dictionary<string, string>
        {
            {"序号", "No."},
            {"姓名", "Name"},
            {"性别", "Gender"},
            {"部门", "Department"},
            {"岗位", "Position"},
            {"手机", "Mobile No."},
            {"固话", "Ext No."},
            {"邮箱", "Email"},
            {"入职日期", "Join Date"},
            {"密码", "Password"},
            {"工号", "Employee ID"},

            {"父级类型", "Parent type"},
            {"子级类型","Child Type"},
            {"描述", "Description"},

            {"设备分类(一级)", "Parent type"},
            {"设备分类(二级)", "Child Type"},
            {"设备名称", "Machine Line No."},
            {"固定资产编号", "Machine No."},
            {"设备型号", "Equipment type"},
            {"出厂编号", "Notess"},
            {"入固日期", "Date Of Purchase"},

            {"产品名称", "Product Name"},
            {"产品编号", "Product No."},
            {"产品图纸号", "Drawing No."},
            {"产品备注", "Product remark"},

            {"横坐标", "X-axis"},
            {"纵坐标", "Y-axis"},
            {"日期/产线层级", "Date/production line level"},
            {"运行(%)", "Running(%)"},
            {"运行(H)", "Running(H)"},
            {"空闲(%)", "Idle(%)"},
            {"空闲(H)", "Idle(H)"},
            {"手动/调试(%)", "Manual/debugging(%)"},
            {"手动/调试(H)", "Manual/debugging(H)"},
            {"报警(%)", "Alarm(%)"},
            {"报警(H)", "Alarm(H)"},
            {"关机(%)", "Power off(%)"},
            {"关机(H)", "Power off(H)"},

            {"加工程序号", "Program No."},
            {"工序名称", "Operation"},
            {"标准节拍", "Cycle Time(s)"},
            {"上下料节拍", "Loading Time(s)"},
            {"日标准产量", "Daily standard output(pieces)"},
            {"换型时间", "Change Time (seconds)"},
            {"产量系数", "Yield coefficient"},
            {"应产出数量", "Target Output"},
            {"实际产出数量", "Actual output"},
            {"总效率", "Total efficiency"},
            {"空闲损失", "Idle Loss"},
            {"调试损失", "Debugging loss"},
            {"故障损失", "Alarm Loss"},
            {"计划外停机损失", "Power Off Loss"},
            {"数量", "Quantity"},
            {"产出效率", "Output efficiency"},
            {"OEE", "Comprehensive OEE"},

            {"设备位置", "Machine Line No."},
            {"程序号", "Program No."},
            {"工序顺序", "Process Order"},

            {"IC卡号", "IC Card"},
            {"开始时间", "Start Date"},
            {"结束时间", "End Date"},

            {"设备父级类型", "Machine Parent Type"},
            {"设备子级类型", "Machine Subclass Type"},
            {"故障类型", "Fault Type"},
            {"失效模式", "Failure Mode"},

            {"备件编号", "Spare Part Number"},
            {"备件名称", "Spare Part Name"},
            {"规格型号", "Specification Type"},
            {"备件类型", "Type Of Spare Parts"},
            {"生产厂商/品牌", "Manufacturer/brand"},

            {"材质", "Material"},
            {"单价", "Unit Price"},
            {"库存位置", "Inventory Location"},
            {"库存", "Inventory"},
            {"最低库存", "Minimum Stock"},
            {"最高库存", "Maximum Stock"},
            {"负责人", "Person in charge"},
            {"是否标准件（1-是，0-否）", "Standard parts or not(1->yes,0->no)"},
            {"是否需要置换（1-是，0-否）", "Whether replacement is needed(1->yes,0->no)"},
            {"供应商", "Supplier"},
            {"计量单位", "Measurement Unit"},
            {"货期", "Delivery time"},
            {"采购中（1-是，0-否）", "Procurement in progress(1->yes,0->no)"},
            {"备注", "Remark"},

            {"备件种类名称", "Type name of spare parts"},
            {"上级备件类型", "Type of superior spare parts"},
            {"备件类型描述", "Description of spare parts type"},
            {"包含备件种类数", "Including the number of types of spare parts"},
            {"一级类型", "Level 1 type"},
            {"二级类型", "Level 2 type"},
            {"三级类型", "Level 3 type"},
            {"四级类型", "Level 4 type"},
            {"五级类型", "Level 5 type"},
            {"产线结构", "Production line structure"},

        };
    }

}
