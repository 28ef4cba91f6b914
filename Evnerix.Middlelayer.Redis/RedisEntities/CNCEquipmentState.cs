using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// Status and spindle slots 1 to 4 are fixed fields, so a fifth spindle would need new members
    /// and new wire names.
    /// </summary>
    [DataContract]
    public class CNCEquipmentState : RedisEntityBase
    {
        /// <summary>
        /// 机台唯一标识
        /// </summary>
        [DataMember(Name = "mn")]
        public int MachineId { get; set; }

        /// <summary>
        /// 机台状态
        /// 1 = 开机, 2 = 关机, 3 = 加载, 4 = 卸载, 5 = 加工, 6 = 空运行 - N, 7 = 等待
        /// </summary>
        [DataMember(Name = "status")]
        public int Status { get; set; }

        /// <summary>
        /// 主轴 1 - 负载
        /// </summary>
        [DataMember(Name = "sl1")]
        public double SpindleLoad1 { get; set; }

        /// <summary>
        /// 主轴 1 - 转速
        /// </summary>
        [DataMember(Name = "ss1")]
        public double SpindleSpeed1 { get; set; }

        /// <summary>
        /// 主轴 2 - 负载
        /// </summary>
        [DataMember(Name = "sl2")]
        public double SpindleLoad2 { get; set; }

        /// <summary>
        /// 主轴 2 - 转速
        /// </summary>
        [DataMember(Name = "ss2")]
        public double SpindleSpeed2 { get; set; }

        /// <summary>
        /// 主轴 3 - 负载
        /// </summary>
        [DataMember(Name = "sl3")]
        public double SpindleLoad3 { get; set; }

        /// <summary>
        /// 主轴 3 - 转速
        /// </summary>
        [DataMember(Name = "ss3")]
        public double SpindleSpeed3 { get; set; }

        /// <summary>
        /// 主轴 4 - 负载
        /// </summary>
        [DataMember(Name = "sl4")]
        public double SpindleLoad4 { get; set; }

        /// <summary>
        /// 主轴 4 - 转速
        /// </summary>
        [DataMember(Name = "ss4")]
        public double SpindleSpeed4 { get; set; }

        /// <summary>
        /// 进给速度
        /// </summary>
        [DataMember(Name = "fre")]
        public double FeedSpeed { get; set; }

        /// <summary>
        /// 进给倍率
        /// </summary>
        [DataMember(Name = "fro")]
        public double FeedRatio { get; set; }

        /// <summary>
        /// 主轴倍率
        /// </summary>
        [DataMember(Name = "sro")]
        public double SpindleRatio { get; set; }

        /// <summary>
        /// 加工程序
        /// </summary>
        [DataMember(Name = "pn")]
        public string PN { get; set; }

        /// <summary>
        /// 子程序
        /// </summary>
        [DataMember(Name = "spn")]
        public string SPN { get; set; }

        /// <summary>
        /// 数据接收时间
        /// 20190902211942000
        /// </summary>
        [DataMember(Name = "time")]
        public string Time { get; set; }


        /// <summary>
        /// 最后时间
        /// 20190902211942000
        /// </summary>
        [DataMember(Name = "lastUpdateTime")]
        public string LastUpdateTime { get; set; }


        #region 刀补
        /// <summary>
        /// 刀号
        /// </summary>
        [DataMember(Name = "tn")]
        public int ToolNo { get; set; }

        /// <summary>
        /// 刀具寿命
        /// </summary>
        [DataMember(Name = "tl")]
        public int ToolLife { get; set; }

        /// <summary>
        /// 刀具已加工数量
        /// </summary>
        [DataMember(Name = "tc")]
        public int ToolUage { get; set; }

        /// <summary>
        /// 刀片号1
        /// </summary>
        [DataMember(Name = "tn1")]
        public int Tn1 { get; set; }

        /// <summary>
        /// 刀片号2
        /// </summary>
        [DataMember(Name = "tn2")]
        public int Tn2 { get; set; }

        /// <summary>
        /// 刀片号3
        /// </summary>
        [DataMember(Name = "tn3")]
        public int Tn3 { get; set; }

        /// <summary>
        /// 刀片号4
        /// </summary>
        [DataMember(Name = "tn4")]
        public int Tn4 { get; set; }

        #endregion
    }
}
