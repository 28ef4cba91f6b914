using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
    /// <summary>
    /// Filled by select * from InspectionDetial. Most pass/fail results are strings, so their text
    /// values depend on how the table stores them.
    /// </summary>
    public class MeteSum
    {
        /// <summary>
        /// 通讯编号
        /// </summary>
        public string CommunicateNo { get; set; }

        /// <summary>
        /// 外观检查是否组通过
        /// </summary>
        public string Appearance { get; set; }

        /// <summary>
        /// 上下模密封性检查是否通过
        /// </summary>
        public string Sealability { get; set; }

        /// <summary>
        /// 防拆按钮验证是否通过
        /// </summary>
        public string Seal { get; set; }

        /// <summary>
        /// 断点保护是否通过
        /// </summary>
        public string BreakpointProtection { get; set; }

        /// <summary>
        /// 脉冲正常
        /// </summary>
        public string PulseCheck { get; set; }

        /// <summary>
        ///通讯频率
        /// </summary>
        public string CommFrequency { get; set; }

        /// <summary>
        /// 通讯距离
        /// </summary>
        public string CommDistance { get; set; }

        /// <summary>
        /// 静态电流
        /// </summary>
        public string StaticCurrent { get; set; }

        /// <summary>
        /// 额定功耗
        /// </summary>
        public string MaxCurrent { get; set; }

        /// <summary>
        /// 电源电压
        /// </summary>
        public string SupplyVoltage { get; set; }

        /// <summary>
        /// The Q flow values are float rather than decimal, so a database decimal is converted to
        /// float when read.
        /// </summary>
        public float Qmax { get; set; }

        public float Qmax2 { get; set; }

        public float Qmid { get; set; }

        public float Qmid2 { get; set; }

        public float Qmin { get; set; }

        /// <summary>
        /// 压力
        /// </summary>
        public string Pressure { get; set; }

        public string Judge { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        public string total { get; set; }

        /// <summary>
        /// 信号强度
        /// </summary>
        public string signal { get; set; }

        public string version { get; set; }

        public string batch { get; set; }

        public string employee { get; set; }

        public string IMEI { get; set; }

        public string baseNumber { get; set; }

        /// <summary>
        /// The query filters and sorts on this column; CreateDate is separate and is not the filter
        /// column.
        /// </summary>
        public DateTime Createtime { get; set; }

        public string CreateDate { get; set; }



    }
}
