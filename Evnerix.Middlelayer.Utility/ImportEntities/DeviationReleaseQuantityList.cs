/*
 * Holds one row of per-channel deviation release figures on ImportBase: the release quantity and
 * release batch count as int, each paired with a double percentage column, with every header text
 * given through ExcelColumn.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class DeviationReleaseQuantityList: ImportBase
    {
         [ExcelColumn("序号")]
        public int index { get; set; }

        [ExcelColumn("通道")]
        public string channel { get; set; }

        [ExcelColumn("偏差放行数量")]
        public int quantity { get; set; }

        [ExcelColumn("偏差放行数量百分比")]
        public double quantity_rate { get; set; }

        [ExcelColumn("偏差放行批次")]
        public int batch_quantity { get; set; }

        [ExcelColumn("偏差放行批次百分比")]
        public double batch_quantity_rate { get; set; }
    }
}
