/*
 * Response shapes for plan lists, user pickers and error summaries. ResponseGetPlanList wraps a
 * status and count together with a list of PlanModel rows. Two user classes serve lookups by type.
 * ResponseErrorSummary bundles a table of ResponseGetErrorSummary rows with x values, a list of
 * y-series, a second y-series and a max value. Its constructor starts every list empty rather than
 * null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// plans is null until assigned, and count is set independently of it.
    /// </summary>
    public class ResponseGetPlanList
    {
        /// <summary>
        /// 状态
        /// </summary>
        public int status { get; set; }

        /// <summary>
        /// 标准用时
        /// </summary>
        public int state { get; set; }

        /// <summary>
        /// 状态数目总和
        /// </summary>
        public int count { get; set; }


        /// <summary>
        /// 计划列表
        /// </summary>
        public List<PlanModel> plans { get; set; }

    }

    /// <summary>
    /// Location starts as an empty list, so callers can add entries without a null check.
    /// </summary>
    public class PlanModel
    {
        public int markself { get; set; }
        public int machineID { get; set; }
        public string machine_name { get; set; }

        /// <summary>
        /// 是否逾期
        /// </summary>
        public int overdue { get; set; }

        /// <summary>
        ///  标准用时
        /// </summary>
        public int standard_time { get; set; }

        /// <summary>
        /// 加%_位置
        /// </summary>
        public List<string> Location { get; set; } = new List<string>();

        /// <summary>
        /// 总数 
        /// </summary>
        public int count { get; set; }
    }


    public class RepsonseGetUserByType
    {
        public int mid { get; set; }
        public string name { get; set; }
        public string work_code { get; set; }

    }

    /// <summary>
    /// employee_id defaults to 0 and selected to false, so a freshly built row has no id and is not
    /// selected.
    /// </summary>
    public class RepsonseGetUserListByType
    {

        /// <summary>
        /// 人员id
        /// </summary>
        public int employee_id { get; set; } = 0;
        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 拼音
        /// </summary>
        public string phonetic { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 职位
        /// </summary>
        public string position { get; set; }

        /// <summary>
        /// 是否已经选中
        /// </summary>
        public bool selected { get; set; } = false;
        
    }
    /// <summary>
    /// Every figure is a plain double with no range enforced, so the class never rejects values,
    /// including negative ones.
    /// </summary>
    public class ResponseGetErrorSummary
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 故障时间占比
        /// </summary>
        public double error_hours { get; set; }
        /// <summary>
        /// 故障次数占比
        /// </summary>
        public double error_count { get; set; }
        /// <summary>
        /// 平均响应
        /// </summary>
        public double average_response_hours { get; set; }
        /// <summary>
        /// 平均处理
        /// </summary>
        public double average_handle_hours { get; set; }
        /// <summary>
        /// 总计
        /// </summary>
        public double average_total { get; set; }

        /// <summary>
        /// No bound is applied, and the value is not derived from error_hours or error_count.
        /// </summary>
        public double error_percent { get; set; }

    }

    public class ResponseErrorSummary
    {
        /// <summary>
        /// On a new instance these auto-properties are still null when the body runs, so each check
        /// succeeds and all four lists start empty; a later setter can still assign null.
        /// </summary>
        public ResponseErrorSummary()
        {
            if (table == null)
            {
                table = new List<ResponseGetErrorSummary>();
            }
            if (dataX == null)
            {
                dataX = new List<string>();
            }
            if (dataYList == null)
            {
                // Only the outer list is created, so each inner series must be added by the caller
                // before values go into it.
                dataYList = new List<List<double>>();
            }
            if (dataY2 == null)
            {
                dataY2 = new List<double>();
            }
        }
        public List<ResponseGetErrorSummary> table { get; set; }
        public List<string> dataX { get; set; }
        public List<List<double>> dataYList { get; set; }
        public List<double> dataY2 { get; set; }
        /// <summary>
        /// Starts at 0 and is not derived from the series; the sender must set it.
        /// </summary>
        public double max { get; set; }
    }

}
