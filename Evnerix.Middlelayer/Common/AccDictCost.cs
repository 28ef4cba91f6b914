namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 类型:string项目类型.
    /// </summary>
    public class AccDictCost
    {
        /// <summary>
        /// 零件类型
        /// </summary>
        public const string item = "item";

        /// <summary>
        /// 状态
        /// </summary>
        public const string status = "status";

        /// <summary>
        /// 供应商类型
        /// </summary>
        public const string suppliertype = "suppliertype";

        /// <summary>
        /// 计量种类
        /// </summary>
        public const string meterunits = "meterunits";

        /// <summary>
        /// 换算种类
        /// </summary>
        public const string convunits = "convunits";

        /// <summary>
        /// 优先级类型
        /// </summary>
        public const string prioritytype = "prioritytype";

        /// <summary>
        /// 项目设备类型
        /// </summary>
        public const string eqtype = "eqtype";

        /// <summary>
        /// 设备驱动程序
        /// </summary>
        public const string eqdriver = "eqdriver";

        /// <summary>
        /// 功能类型
        /// </summary>
        public const string FuncType = "FuncType";

        /// <summary>
        /// 组合类型
        /// </summary>
        public const string CombType = "CombType";

        /// <summary>
        /// 功能名
        /// </summary>
        public const string FuncName = "FuncName";

        /// <summary>
        /// 感知方式/颜色类型（看板使用）
        /// </summary>
        public const string labeltype = "labeltype";

        /// <summary>
        /// 省市
        /// </summary>
        public const string region = "region";

        /// <summary>
        /// 标签类型
        /// </summary>
        public const string printtype = "printtype";

        /// <summary>
        /// 刀具前缀 - ToolPrefix
        /// </summary>
        public const string ToolPrefix = "ToolPrefix";

        /// <summary>
        /// 热处理炉温配置 - FurnaceTempLimit
        /// </summary>
        public const string FurnaceTempLimit = "FurnaceTempLimit";

        /// <summary>
        /// 热处理炉压配置 - FurnacePressureLimit
        /// </summary>
        public const string FurnacePressureLimit = "FurnacePressureLimit";

        /// <summary>
        /// 检验类-物料类型-QMS
        /// </summary>
        public const string InspectCategory = "InspectCategory";

        /// <summary>
        /// 检验类-试验室-QMS
        /// </summary>
        public const string TestRoom = "TestRoom";

        /// <summary>
        /// 数据管理-质量参数-QMS
        /// </summary>
        public const string QmsParameter = "QmsParameter";

        /// <summary>
        /// 数据管理-送检参数-QMS
        /// </summary>
        public const string SendTestParameter = "SendTestParameter";

        /// <summary>
        /// QMS看板-检验异常
        /// </summary>
        public const string QmsCheckNgKpi = "QmsCheckNgKpi";

        /// <summary>
        /// QMS看板-三色灯
        /// </summary>
        public const string QmsCheckNgAndon = "QmsCheckNgAndon";

        /// <summary>
        /// 嘉兴转序流速
        /// </summary>
        public const string LannoNia = "LannoNia";
    }
}
