/*
 * Maps one repair work order row onto ImportBase: identifiers, equipment, location, downtime,
 * category, status, people and remarks are strings, and the five durations from order acceptance
 * through total time are doubles.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class RepairList: ImportBase
    {
         
        /// <summary>
        /// Id is the work order number as a string, not a numeric key.
        /// </summary>
        [ExcelColumn("工单号码")]
        public string Id { get; set; }

        [ExcelColumn("设备名称")]
        public string Station { get; set; }

        [ExcelColumn("所在位置")]
        public string Location { get; set; }
       
        [ExcelColumn("停机")]
        public string  OffLineStatus{ get; set; }

        [ExcelColumn("安灯分类")]
        public string  ExceptionType{ get; set; }
        [ExcelColumn("成本目的")]
        public string  CostName{ get; set; }
        /// <summary>
        /// Remark is the repair request note, and Remark1 below is the maintenance note.
        /// </summary>
        [ExcelColumn("报修备注")]
        public string  Remark{ get; set; }
        [ExcelColumn("维修备注")]
        public string Remark1 { get; set; }
        [ExcelColumn("工单状态")]
        public string  Status{ get; set; }
        [ExcelColumn("报修人")]
        public string  Creator{ get; set; }
        [ExcelColumn("所用备件")]
        public string  Sparepart{ get; set; }
        /// <summary>
        /// CreateTime, the repair request time, is kept as a string rather than a DateTime.
        /// </summary>
        [ExcelColumn("报修时间")]
        public string  CreateTime{ get; set; }
        [ExcelColumn("接单用时")]
        public double  OrderTime{ get; set; }
        [ExcelColumn("签到用时")]
        public double  SignTime{ get; set; }
        [ExcelColumn("维修用时")]
        public double RepairTime { get; set; }
        [ExcelColumn("复线用时")]
        public double  RecoverTime{ get; set; }
        /// <summary>
        /// TotalTime is its own column; nothing here computes it from the four step durations
        /// above.
        /// </summary>
        [ExcelColumn("总用时")]
        public double  TotalTime{ get; set; }
        [ExcelColumn("接单人")]
        public string  OrderUser{ get; set; }
        [ExcelColumn("维修人")]
        public string  RepairUser{ get; set; }
        [ExcelColumn("复线人")]
        public string  RecoverUser{ get; set; }

        [ExcelColumn("失效模式")]
        public string InvalidMode { get; set; }
   }
}
