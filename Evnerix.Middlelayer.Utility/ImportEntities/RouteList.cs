/*
 * Defines two route row shapes on ImportBase: RouteList holds per-product process steps with a
 * sequence number, step number, name, description and hours, and RoutingData holds a process
 * sequence placed on a line and station, along with the previous station and its result.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class RouteList : ImportBase
    {
        [ExcelColumn("序号")]
        [DonnetValidate]
        [DonnetCreate]
        public int No { get; set; }
        [ExcelColumn("产品编号")]
        public string ProductCode { get; set; }
        [ExcelColumn("产品图纸号")]
        public string ProductDrawCode { get; set; }
        /// <summary>
        /// RouteNumber, the processing sequence number, is a string, while Process_Seq in
        /// RoutingData is an int.
        /// </summary>
        [ExcelColumn("加工序号")]
        public string RouteNumber { get; set; }
        [ExcelColumn("工序名称")]
        [EmptyValidate("RouteNameIsEmpty")]
        public string RouteName { get; set; }
        [ExcelColumn("工序说明")]
        public string Remark { get; set; }
        /// <summary>
        /// Hours, the rated hours, is a double, but Prepare, the preparation hours, is a string.
        /// </summary>
        [ExcelColumn("额定工时")]
        public double Hours { get; set; }
        [ExcelColumn("准备工时")]
        public string Prepare { get; set; }
    }

        //工艺路线
        public class RoutingData : ImportBase
        {
            [ExcelColumn("产品名称")]
            public string ProductName { get; set; }
            [ExcelColumn("产品编号")]
            public string ProductCode { get; set; }
            [ExcelColumn("工艺顺序")]
            public int Process_Seq { get; set; }
            [ExcelColumn("工艺名称")]
            public string Process_Name { get; set; }
            [ExcelColumn("工艺类别")]
            public string ProcessType { get; set; }
            [ExcelColumn("产线")]
            public string Line { get; set; }
            [ExcelColumn("当前工位")]
            public string Station { get; set; }
            [ExcelColumn("上一工位")]
            public string FromStation { get; set; }
            /// <summary>
            /// Result holds the outcome recorded at FromStation, the previous station.
            /// </summary>
            [ExcelColumn("上一工位结果")]
            public string Result { get; set; }
        }
    
}
