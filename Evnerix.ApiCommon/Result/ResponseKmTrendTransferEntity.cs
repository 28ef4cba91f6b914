/*
 * Response object for a tool trend query: a status code, a tool number and one RespnKmdataEntity
 * holding chart series as nested object lists, plus string lists for time and points.
 */
using System.Collections.Generic;

namespace Evnerix.ApiCommon.Result
{
    public class ResponseKmTrendTransferEntity : OtherObjectResult
    {
        /// <summary>
        /// Defaults to 1 when the caller does not set it; no other member in this file has an
        /// initialiser.
        /// </summary>
        public int ret { get; set; } = 1;
        //刀补号
        public string toolno { get; set; }
        /// <summary>
        /// data, and every list inside RespnKmdataEntity, stays null until a caller assigns it,
        /// since neither class creates them.
        /// </summary>
        public RespnKmdataEntity data { get; set; }
    }

    public class RespnKmdataEntity
    {
        /// <summary>
        /// 绝对均值的值
        /// </summary>
        public List<List<object>> uLine { get; set; }
        /// <summary>
        /// 均线的值
        /// </summary>
        public List<List<object>> average { get; set; }
        /// <summary>
        /// 当天的寿命值
        /// </summary>
        public List<List<object>> feature { get; set; }
        /// <summary>
        /// 最后一个寿命值
        /// </summary>
        public List<object> feature_last { get; set; }
        /// <summary>
        /// 当天的主轴
        /// </summary>
        public List<List<List<object>>> huandao { get; set; }
        /// <summary>
        /// 当天主轴的换刀次数
        /// </summary>
        public int huandaocount { get; set; }
        public List<List<object>> huandaoreason { get; set; }
        public List<string> inpoint { get; set; }
        public List<string> outpoint { get; set; }
        /// <summary>
        /// 时间轴
        /// </summary>
        public List<string> xtime { get; set; }

    }
}
