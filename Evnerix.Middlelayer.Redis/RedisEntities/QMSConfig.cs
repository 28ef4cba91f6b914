using System.Runtime.Serialization;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// 良品率默认配置表
    /// </summary>
    public class QMSDefaultInfoConfig : RedisEntityBase
    {
        /// <summary>
        /// 机台id
        /// </summary>
        public int machineID { get; set; }

        /// <summary>
        /// 信号类型：1-数字量，2-模拟量
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 采集自段
        /// </summary>
        public string field { get; set; }

        /// <summary>
        /// 段类型
        /// </summary>
        public int SectionID { get; set; }

        /// <summary>
        ///  段类型名称
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// 质量管理开关，1-开/0-关，默认关闭
        /// </summary>
        public int enable { get; set; }
        /// <summary>
        /// 是否已设定，0-未设定，1-已设定，默认未设定
        /// </summary>
        public int iscfg { get; set; }
        /// <summary>
        /// 开关设定时间
        /// </summary>
        public string changeTime { get; set; }

       
    }

    /// <summary>
    /// There is no DataContract, so the property names are the keys. Parameter holds a code as
    /// text, not a number.
    /// </summary>
    public class QMSParameterList : RedisEntityBase
    {
        //0-公制转英制，1-英制转公制
        public string parameter { get; set; }
        //是否已设置，0-未设置，1-已设置
        public int iscfg { get; set; }
        //修改时间
        public string changeTime { get; set; }
    }

    /// <summary>
    /// 产品维护表
    /// </summary>
    public class QMSParameterMaintainConfig : RedisEntityBase
    {
        /// <summary>
        /// 机台id
        /// </summary>
        public int machineID { get; set; }

        /// <summary>
        /// 采集自段
        /// </summary>
        public int SectionID { get; set; }

        /// <summary>
        ///  段类型名称
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// 产品名称ID
        /// </summary>
        public int ProductID { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 项目名称ID
        /// </summary>
        public int ItemID { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName { get; set; }
      
        /// <summary>
        /// 产品上限
        /// </summary>
        public double uplimit { get; set; }

        /// <summary>
        /// 开关设定时间
        /// </summary>
        public string changeTime { get; set; }

        /// <summary>
        /// 产品下限
        /// </summary>
        public double downlimit { get; set; }
    }
    /// <summary>
    /// Only ProductID is held here. The name itself is stored elsewhere.
    /// </summary>
    public class QMSProductNameConfig : RedisEntityBase
    {
        /// <summary>
        /// 产品ID，由1开始
        /// </summary>

        public int ProductID { get; set; }

    }

    /// <summary>
    /// The snake_case and camelCase names go out exactly as written, because no DataMember names
    /// are set.
    /// </summary>
    public class QMSRatedTimeLifeConfig : RedisEntityBase
    {
        /// <summary>
        /// 机台id
        /// </summary>
        public int machine_id { get; set; }

        /// <summary>
        /// 额定时间
        /// </summary>
        public int ratelife { get; set; }

        /// <summary>
        /// 标准数据合格加工时间
        /// </summary>
        public double qualifiedTime { get; set; }

        /// <summary>
        /// 标准数据合格补刀后加工时间
        /// </summary>
        public double tiliaocaoTime { get; set; }

        /// <summary>
        /// 换刀周期
        /// </summary>
        public int changesCycle { get; set; }

        /// <summary>
        /// 变量更改类型
        /// </summary>
        public int defaultType { get; set; }

        /// <summary>
        /// 转速时间
        /// </summary>
        public int speedTime { get; set; }

        /// <summary>
        /// 采集段类型
        /// </summary>
        public int sectionId { get; set; }
    }

    /// <summary>
    /// The DataMember names here match the property names, so renaming a property also needs the
    /// Name to stay the same.
    /// </summary>
    [DataContract]
    public class QMSYieldFixedConfig : RedisEntityBase
    {
        /// <summary>
        /// 加工周期
        /// </summary>
        [DataMember(Name = "cycletime")]
        public double cycletime { get; set; }
     
        /// <summary>
        /// 产品名称
        /// </summary>
        [DataMember(Name = "productname")]
        public string productname { get; set; }
       
    }
}
