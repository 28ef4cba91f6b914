    /*
     * Describes one production report row on ImportBase, each property tagged with a Chinese
     * header through ExcelColumn: product, process step, equipment location, worker, work order
     * and work order command as text, output with OK and NOK counts as int, report and approval
     * times as DateTime, and approver, approval status and report type as text.
     */
    using Evnerix.Middlelayer.Utility.ExcelImport;
    using System;

    namespace Evnerix.Middlelayer.Utility.ImportEntities
    {
        public class ImportProductReport : ImportBase
        {
            [ExcelColumn("产品名称")]
            public string product_name { get; set; }

            [ExcelColumn("工序")]
            public string route { get; set; }

            [ExcelColumn("设备位置")]
            public string location { get; set; }

            [ExcelColumn("生产执行人姓名")]
            public string worker_name { get; set; }

            [ExcelColumn("工单")]
            public string orderno { get; set; }

            /// <summary>
            /// code binds to the work order command header (工令单), which is a different column from
            /// orderno's work order header (工单).
            /// </summary>
            [ExcelColumn("工令单")]
            public string code { get; set; }

            /// <summary>
            /// output, okCnt and ngCnt are three separate int columns, and nothing here ties output
            /// to the sum of the other two.
            /// </summary>
            [ExcelColumn("产量")]
            public int output { get; set; }

            [ExcelColumn("OK")]
            public int okCnt { get; set; }

            [ExcelColumn("Nok")]
            public int ngCnt { get; set; }

            [ExcelColumn("报工时间")]
            public DateTime time { get; set; }

            [ExcelColumn("审核人")]
            public string approuser { get; set; }

            [ExcelColumn("审核时间")]
            public DateTime approtime { get; set; }

            [ExcelColumn("审核状态")]
            public string approstatus { get; set; }

            [ExcelColumn("报工类型")]
            public string type { get; set; }
        }
    }
