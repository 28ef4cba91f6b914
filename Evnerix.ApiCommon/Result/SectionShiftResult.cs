using System;
using System.Collections.Generic;

namespace Evnerix.ApiCommon.Result
{
    /// <summary>
    /// 工段下的班次数据
    /// </summary>
    public class SectionShiftResult : OtherObjectResult
    {
        /// <summary>
        /// 分组信息
        /// </summary>
        public IList<SectionGroupInfo> group { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        public Enum msg { get; set; }
        /// <summary>
        /// 返回结果
        /// </summary>
        public int ret { get; set; }

        /// <summary>
        /// group starts as an empty list so callers can add to it at once; data and msg stay null.
        /// </summary>
        public SectionShiftResult()
        {
            this.group = new List<SectionGroupInfo>();
        }
    }
    #region Shift
    /// <summary>
    /// ShiftList请求结果类
    /// </summary>
    public class SectionGroupShiftResult : OtherObjectResult
    {
        /// <summary>
        /// 组下数据
        /// </summary>
        public List<SectionShiftGroup> data { get; set; }
        /// <summary>
        /// 分组信息
        /// </summary>
        public List<SectionGroupInfo> group { get; set; }
        /// <summary>
        /// 班次信息
        /// </summary>
        public List<SectionShiftInfo> shift { get; set; }


        /// <summary>
        /// 消息
        /// </summary>
        public Enum msg { get; set; }
        /// <summary>
        /// 返回结果
        /// </summary>
        public int ret { get; set; }

        /// <summary>
        /// All three lists start empty, so a result that is never filled is sent with empty arrays,
        /// not nulls.
        /// </summary>
        public SectionGroupShiftResult()
        {
            this.data = new List<SectionShiftGroup>();
            this.group = new List<SectionGroupInfo>();
            this.shift = new List<SectionShiftInfo>();
        }
    }

    /// <summary>
    /// code is a string, not a number.
    /// </summary>
    public class SectionShiftGroup
    {
        /// <summary>
        /// 每组班次
        /// </summary>
        public List<SectionShiftGroupInfo> group { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string time { get; set; }
        /// <summary>
        /// 数字代码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// group starts as an empty list.
        /// </summary>
        public SectionShiftGroup()
        {
            this.group = new List<SectionShiftGroupInfo>();
        }
    }

    public class SectionShiftGroupInfo
    {
        /// <summary>
        /// 班次ID
        /// </summary>
        public int shiftid { get; set; }
        /// <summary>
        /// 组下班次
        /// </summary>
        public IEnumerable<int> groupids { get; set; }

        /// <summary>
        /// groupids starts as an empty List, so Add works only after a cast or after it is
        /// replaced.
        /// </summary>
        public SectionShiftGroupInfo()
        {
            this.groupids = new List<int>();
        }
    }

    /// <summary>
    /// 工段对象，分组
    /// </summary>
    public class SectionGroupInfo
    {
        public int id { get; set; }
        public string text { get; set; }
    }
    /// <summary>
    /// 班次信息
    /// </summary>
    public class SectionShiftInfo
    {
        /// <summary>
        /// 班次ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 班次名称
        /// </summary>
        public string title { get; set; }
    }
    #endregion
}
