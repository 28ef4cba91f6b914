using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// The limits are strings, so they are parsed wherever they are compared. Type takes the codes
    /// 1 to 6 listed above.
    /// </summary>
    [DataContract]
    public class ParameterException : RedisEntityBase
    {
        /// <summary>
        /// 参数类型
        ///1=主轴负载
        /// 2=主轴转速
        /// 3=轴负载
        /// 4=轴进给速度
        /// 5=进给速度
        /// 6=坐标值
        /// </summary>

        [DataMember(Name = "type")]
        public int Type { get; set; }

        /// <summary>
        /// 参数上限值
        /// </summary>
        [DataMember(Name = "uplimit")]
        public string UpLimit { get; set; }
        /// <summary>
        /// 参数下限值
        /// </summary>
        [DataMember(Name = "downlimit")]
        public string DownLimit { get; set; }
    }
}
