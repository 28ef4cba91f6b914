namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 生产技术模块控件显示名称常量
    /// </summary>
    public class MachineDisplayConst
    {
        /// <summary>
        /// 主轴
        /// </summary>
        public const string Spindle = "主轴";

        /// <summary>
        /// 刀位
        /// </summary>
        public const string Tool = "刀位";

        /// <summary>
        /// 程序号
        /// </summary>
        public const string Pn = "程序号";

        /// <summary>
        /// 子程序号
        /// </summary>
        public const string SPn = "子程序号";

        /// <summary>
        /// 进给速度（F）
        /// </summary>
        public const string Fre = "进给速度";

        /// <summary>
        /// 进给倍率
        /// </summary>
        public const string Fro = "进给倍率";

        /// <summary>
        /// 主轴倍率
        /// </summary>
        public const string Sro = "主轴倍率";

        /// <summary>
        /// 主轴负载
        /// </summary>
        public const string Sl = "主轴负载";

        /// <summary>
        /// 主轴转速（S）
        /// </summary>
        public const string Ss = "主轴转速";


        /// <summary>
        /// 600大外径
        /// </summary>
        public const string pt1 = "600大外径";

        /// <summary>
        /// 601小外径
        /// </summary>
        public const string pt2 = "601小外径";
        /// <summary>
        /// 602内径 
        /// </summary>
        public const string pt3 = "602内径";
        /// <summary>
        /// 603外台阶 
        /// </summary>
        public const string pt4 = "603外台阶";

        /// <summary>
        /// 604内台阶 
        /// </summary>
        public const string pt5 = "604内台阶";
        /// <summary>
        /// 监测结果 
        /// </summary>
        public const string pt6 = "监测结果";
    }
}
