using Evnerix.Middlelayer.Common;
using System.Collections.Generic;

namespace Evnerix.ApiCommon.Result
{
    #region EChart
    /// <summary>
    /// Echart请求结果类，
    /// </summary>
    public class EchartDataObjectResult : OtherObjectResult
    {
        /// <summary>
        /// 是否成功的值
        /// </summary>
        public int ret { get; set; }

        /// <summary>
        /// 错误信息值
        /// </summary>
        public System.Enum msg { get; set; }

        /// <summary>
        /// RealCharts
        /// </summary>
        public RealCharts data { get; set; }

        /// <summary>
        /// EchartDataObjectResult
        /// </summary>
        public EchartDataObjectResult()
        {
        }

        /// <summary>
        /// These fields sit beside ret, msg and data on the same result, so a chart response also
        /// carries the machine, program and tool it belongs to.
        /// </summary>
        public int machine_id { get; set; }
        public string machine_name { get; set; }
        public string program_no { get; set; }
        public string program_status { get; set; }
        public string cycle_time { get; set; }
        public string id { get; set; }
        public string toolno { get; set; }
    }

    /// <summary>
    /// RealCharts
    /// </summary>
    public class RealCharts
    {
        /// <summary>
        /// ll
        /// </summary>
        public List<List<object>> ll { get; set; }

        /// <summary>
        /// ul
        /// </summary>
        public List<List<object>> ul { get; set; }

        /// <summary>
        /// act
        /// </summary>
        public List<List<object>> act { get; set; }

        /// <summary>
        /// mean
        /// </summary>
        public List<List<object>> mean { get; set; }


        /// <summary>
        /// ll
        /// </summary>
        public List<List<object>> ll_ult { get; set; }

        /// <summary>
        /// ul
        /// </summary>
        public List<List<object>> ul_ult { get; set; }


        /// <summary>
        /// RealCharts
        /// </summary>
        public RealCharts()
        {
            // Only these four series start empty; ll_ult and ul_ult stay null until a caller
            // assigns them.
            ll = new List<List<object>>();
            ul = new List<List<object>>();
            act = new List<List<object>>();
            mean = new List<List<object>>();
        }
    }

    #endregion
}
