    /*
     * Defines three detection report row shapes on ImportBase that share the item columns:
     * sequence, detection type, tool used, standard value as text, and upper and lower limits as
     * double. The detail entity adds the detection order number and the measured value, and the
     * IMS entity binds ToolNumber to a mold or mold core number header instead of a cutting tool
     * number.
     */
    using System;
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ProjectToollifeDetectionDetailReportEntity : ImportBase
    {

        [ExcelColumn("检测单号")]
        public string OrderNumber { get; set; }

        [ExcelColumn("检测编号")]
        public string Seq { get; set; }

        [ExcelColumn("检测类型")]
        public string Type { get; set; }

        [ExcelColumn("检测工具")]
        public string Tools { get; set; }

        [ExcelColumn("标准值")]
        public string StandardValues { get; set; }

        /// <summary>
        /// Max binds to the upper limit and Mini to the lower limit; both are doubles, while
        /// StandardValues and ActualValue stay strings.
        /// </summary>
        [ExcelColumn("上限")]
        public double Max { get; set; }

        [ExcelColumn("下限")]
        public double Mini { get; set; }

        /// <summary>
        /// ToolNumber is a string here but an int in ProjectToollifeDetectionRecordReportEntity.
        /// </summary>
        [ExcelColumn("刀具编号")]
        public string ToolNumber { get; set; }
       
        [ExcelColumn("检测值")]
        public string ActualValue { get; set; }
        

    }

    public class ProjectToollifeDetectionReportEntity : ImportBase
    {

       
        [ExcelColumn("检测编号")]
        public string Seq { get; set; }

        [ExcelColumn("检测类型")]
        public string Type { get; set; }

        [ExcelColumn("检测工具")]
        public string Tools { get; set; }

        [ExcelColumn("标准值")]
        public string StandardValues { get; set; }

        [ExcelColumn("上限")]
        public double Max { get; set; }

        [ExcelColumn("下限")]
        public double Mini { get; set; }
        
        [ExcelColumn("刀具编号")]
        public string ToolNumber { get; set; }

    }

    public class ProjectIMSDetectionReportEntity : ImportBase
    {


        [ExcelColumn("检测编号")]
        public string Seq { get; set; }

        [ExcelColumn("检测类型")]
        public string Type { get; set; }

        [ExcelColumn("检测工具")]
        public string Tools { get; set; }

        [ExcelColumn("标准值")]
        public string StandardValues { get; set; }

        [ExcelColumn("上限")]
        public double Max { get; set; }

        [ExcelColumn("下限")]
        public double Mini { get; set; }

        [ExcelColumn("（模具/模芯）编号")]
        public string ToolNumber { get; set; }

    }
}
