/*
 * Shapes the requests for outsourced maintenance. These are a filtered, paged list query, a record
 * body with process, repair duration, price, supplier and machine, and a submission that applies
 * one state to a set of ids.
 */
using System.ComponentModel.DataAnnotations;
using Evnerix.Middlelayer.Repository.Request;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    public class RequestProjectOutsourcedMaintenance
    {
        /// <summary>
        /// Page and PageSize start at 1 and 10, so an omitted value asks for the first page of ten.
        /// Every string filter stays null when not sent.
        /// </summary>
        public int Page { get; set; } = 1;
        public int PageSize { get; set; } = 10;
        public string section { get; set; }
        public string machine { get; set; }
        public string state { get; set; }
        public string repairstart { get; set; }
        public string repairend { get; set; }

        public string editstart { get; set; }
        public string editend { get; set; }

        /// <summary>
        /// toExcel is a string here, while most other requests in this layer use an int toexcel.
        /// </summary>
        public string toExcel { get; set; }

        public int projectId { get; set; }

        public string mid { get; set; }

        public string processId { get; set; }
    }

    public class RequestAddProjectOutsourcedMaintenance
    {        
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 工序ID
        /// </summary>
        public int ProcessId { get; set; }
        /// <summary>
        /// 维修时长(分钟）
        /// </summary>
        public int RepairTime { get; set; }
        /// <summary>
        /// 报价
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public string Supplier { get; set; }

        /// <summary>
        /// MachineId has no initializer, so it reads 0 when omitted.
        /// </summary>
        public int MachineId { get; set; }

    }

    public class RequestSubmitProjectOutsourcedMaintenance
    {
        //ID集合 以逗号分隔
        public string ids { get; set; }

        /// <summary>
        /// state is a string and is carried together with the ids string above.
        /// </summary>
        public string state { get; set; }
    }
}
