/*
 * Holds one tool-life detection record row: an int tool number, an int state and the detection
 * order number as text.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ProjectToollifeDetectionRecordReportEntity : ImportBase
    {

        [ExcelColumn("刀具编号")]
        public int ToolNumber { get; set; }

    
        /// <summary>
        /// The header text gives the state codes: 1 waiting for detection, 2 detection complete.
        /// </summary>
        [ExcelColumn("状态1待检测2检测完成")]
        public int State { get; set; }

        [ExcelColumn("检测单号")]
        public string OrderNumber { get; set; }
    }
}
