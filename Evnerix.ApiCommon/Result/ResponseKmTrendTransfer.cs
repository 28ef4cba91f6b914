using System.Collections.Generic;

namespace Evnerix.ApiCommon.Result
{
   /// <summary>
   /// data holds the daily series and datamax the series for the last run, each with its own status
   /// code in ret and maxret.
   /// </summary>
   public class ResponseKmTrendTransfer: OtherObjectResult
    {
        public int ret { get; set; }
        public int maxret { get; set; }
        public string toolno { get; set; }
        public RespnKmdata data { get; set; }
        public RespnKmdataMax datamax { get; set; }
    }

    /// <summary>
    /// Nothing is set up by a constructor, so every list and array stays null until it is assigned.
    /// </summary>
    public class RespnKmdata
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
        /// <summary>
        /// huandaoreason, inpoint and outpoint have no default and stay null unless assigned.
        /// </summary>
        public List<List<object>> huandaoreason { get; set; }
        public string[] inpoint { get; set; }
        public string[] outpoint { get; set; }
        /// <summary>
        /// 时间轴
        /// </summary>
        public string[] xtime { get; set; }

    }
    /// <summary>
    /// 最后一次加工的结果
    /// </summary>
    public class RespnKmdataMax
    {
        /// <summary>
        /// 绝对均线
        /// </summary>
        public List<List<object>> uLinemax { get; set; }
        /// <summary>
        /// 均线
        /// </summary>
        public List<List<object>> averagemax { get; set; }
        /// <summary>
        /// 当日寿命
        /// </summary>
        public List<List<object>> featuremax { get; set; }
        /// <summary>
        /// 最后一个寿命值
        /// </summary>
        public List<List<object>> featuremax_last { get; set; }
        /// <summary>
        /// 当天主轴
        /// </summary>
        public List<List<object>> huandaomax { get; set; }
        /// <summary>
        /// 当日主轴换刀次数
        /// </summary>
        public int huandaocountmax { get; set; }
        /// <summary>
        /// These stay null unless assigned; there is no constructor.
        /// </summary>
        public string[] inpointmax { get; set; }
        public string[] outpointmax { get; set; }
        /// <summary>
        /// 当日时间点
        /// </summary>
        public string[] xtimemax { get; set; }

    }
}
