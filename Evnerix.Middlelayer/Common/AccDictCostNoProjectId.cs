namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 类型:string 无项目.
    /// </summary>
    public class AccDictCostNoProjectId
    {
        /// <summary>
        /// 检验类型
        /// </summary>
        public const string checktype = "checktype";
        /// <summary>
        /// 事件编号
        /// </summary>
        public const string eventno = "eventno";
        /// <summary>
        /// 管理模式
        /// </summary>
        public const string managemodel = "managemodel";
        /// <summary>
        /// 工单类别
        /// </summary>
        public const string workordercategory = "workordercategory";
        /// <summary>
        /// 工单功能
        /// </summary>
        public const string workorderfunction = "workorderfunction";

        /// <summary>
        /// 外协入库单类型
        /// </summary>
        public const string warehousing_type = "warehousing_type";

        /// <summary>
        /// 外协出库单类型
        /// </summary>
        public const string outgoing_type = "outgoing_type";
    }
}
