/*
 * Maps one equipment row to lower-case and snake_case properties. The columns are location, name,
 * fixed-asset number, type, attribute, maker, model, factory serial and entry date.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportMachineList : ImportBase
    {
        /// <summary>
        /// The equipment id column is read into an int.
        /// </summary>
        [ExcelColumn("设备id")]
        public int id { get; set; }
        
        [ExcelColumn("所在位置")]
        public string stas { get; set; }
        [ExcelColumn("设备名称")]
        public string title { get; set; }
        [ExcelColumn("固定资产编号")]
        public string code { get; set; }
        [ExcelColumn("设备类型")]
        public string type_name { get; set; }

        [ExcelColumn("设备属性")]
        public string attribution { get; set; }

        [ExcelColumn("生产商")]
        public string factory { get; set; }
        [ExcelColumn("设备型号")]
        public string model { get; set; }
        [ExcelColumn("出厂编号")]
        public string factory_code { get; set; }
        /// <summary>
        /// The fixed-asset entry date is held as a string, not a DateTime.
        /// </summary>
        [ExcelColumn("入固日期")]
        public string made_date { get; set; }
    }
}
