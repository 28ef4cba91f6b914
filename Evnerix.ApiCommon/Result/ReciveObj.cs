using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Evnerix.ApiCommon.Result
{
    /// <summary>
    ///接收Python数据,X轴数据.
    /// </summary>
    [DataContract]    
    public class ReciveObj
    {
        /// <summary>
        /// Only members marked DataMember take part in data-contract serialization, so a new member
        /// needs the attribute too.
        /// </summary>
        [DataMember]
        public int ret { get; set; }

        [DataMember]
        public object data { get; set; }
    }

    /// <summary>
    ///接收Python数据，PVC单轴数据
    /// </summary>
    [DataContract]
    public class ReciveLoadData
    {
        /// <summary>
        /// The lists are read as received; nothing here checks that they have the same length.
        /// </summary>
        [DataMember]
        public List<object> time { get; set; }

        /// <summary>
        /// |I|/FN
        /// </summary>
        [DataMember]
        public List<string> feature { get; set; }

        /// <summary>
        /// I^3
        /// </summary>
        [DataMember]
        public List<object> feature_out { get; set; }

        /// <summary>
        /// I^2
        /// </summary>
        [DataMember]
        public List<object> feature_in { get; set; }

        /// <summary>
        /// 上包线
        /// </summary>
        [DataMember]
        public List<string> UL { get; set; }

        /// <summary>
        /// 均线
        /// </summary>
        [DataMember]
        public List<string> avg{ get; set; }

        /// <summary>
        /// 当日最大
        /// </summary>
        [DataMember]
        public List<string> feature_max { get; set; }

        /// <summary>
        /// |I|^3/FN^3
        /// </summary>
        [DataMember]
        public List<string> feature_max_out { get; set; }

        /// <summary>
        /// |I|^2/FN^2
        /// </summary>
        [DataMember]
        public List<string> feature_max_in { get; set; }


        /// <summary>
        /// 当日最大上限
        /// </summary>
        [DataMember]
        public List<string> UL_max { get; set; }

        /// <summary>
        /// 当日最大均线
        /// </summary>
        [DataMember]
        public List<string> avg_max { get; set; }

        /// <summary>
        /// print. Time index in HD_label
        /// </summary>
        [DataMember]
        public List<string> HD_loc { get; set; }

        /// <summary>
        /// print. Tool change reason
        /// </summary>
        [DataMember]
        public List<string> HD_label { get; set; }

        /// <summary>
        /// 当日特征值（无阈值偏移）
        /// </summary>
        [DataMember]
        public List<string> feature_raw { get; set; }

        /// <summary>
        /// |I|^3/FN^3
        /// </summary>
        [DataMember]
        public List<object> feature_raw_out { get; set; }

        /// <summary>
        /// |I|^2/FN^2
        /// </summary>
        [DataMember]
        public List<object> feature_raw_in { get; set; }

        /// <summary>
        ///上包线
        /// </summary>
        [DataMember]
        public List<string> UL_raw{ get; set; }

        /// <summary>
        /// 均线
        /// </summary>
        [DataMember]
        public List<string> avg_raw { get; set; }
    }
}
