namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// KPI子项-事件
    /// </summary>
    public class KpiItemNameKey
    {
        /// <summary>
        /// 零事故
        /// </summary>
        public const string SafeDay = "零事故";

        /// <summary>
        /// 交付率
        /// </summary>
        public const string Delivery = "交付率";

        /// <summary>
        /// 客户投诉
        /// </summary>
        public const string Complaint = "客户投诉";

        /// <summary>
        /// 嘉定工厂
        /// </summary>
        public const string SectionTitle = "嘉定工厂";

        /// <summary>
        ///  可记录事故次数
        /// </summary>
        public const string RecordAccidentNumber = "可记录事故数";

        /// <summary>
        /// 未及时交付
        /// </summary>
        public const string NotDelivered = "未及时交付";
    }
}
