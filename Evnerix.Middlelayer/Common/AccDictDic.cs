namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 项目，类型Key
    /// </summary>
    public class DictCatEnum
    {
        /// <summary>
        /// 产品编码
        /// </summary>
        public const string ProductNum = "ProductNo";

        /// <summary>
        /// 序列号
        /// </summary>
        public const string SeriNum = "SeriNum";

        /// <summary>
        /// 虚拟序列号
        /// </summary>
        public const string VirtualSn = "VirtualSn";

        /// <summary>
        /// 砂轮寿命配置
        /// </summary>
        public const string CoarseLife = "CoarseLife";

        /// <summary>
        /// 砂轮工位配置
        /// </summary>
        public const string CoarseStation = "CoarseSation";

        /// <summary>
        /// 托码线产品码
        /// </summary>
        public const string LineProduct = "LinePoroduct";

        /// <summary>
        /// 真空炉接料
        /// </summary>
        public const string TFReceivingState = "TFReceivingState";

        /// <summary>
        /// 真空炉上料
        /// </summary>
        public const string TFFurnaceState = "TFFurnaceState";

        /// <summary>
        /// 真空炉下料
        /// </summary>
        public const string TFFurnaceOutState = "TFFurnaceOutState";

        /// <summary>
        /// 真空炉完工检验
        /// </summary>
        public const string TFCheckState = "TFCheckState";

        /// <summary>
        /// 真空炉入库
        /// </summary>
        public const string TFWavehousingState = "TFWavehousingState";

        /// <summary>
        /// 料号保质期数量
        /// </summary>
        public const string PackingValidateDay = "PackingValidateDay";
        
        /// <summary>
        /// 煤炭数据自动补充
        /// </summary>
        public const string CollectMachineData = "CollectMachineData";
    }

    /// <summary>
    /// key常量
    /// </summary>
    public class DictKey
    {
        /// <summary>
        /// 项目唯一值 - ZENTEVO
        /// </summary>
        public const string Project_Zentevo = "ZENTEVO";

        /// <summary>
        /// 项目唯一值 - SY
        /// </summary>
        public const string Project_Lanlafen = "LANLAFEN";

        /// <summary>
        /// 设备标识 - machine
        /// </summary>
        public const string Machine = "machine";

        /// <summary>
        /// 工序标识- staion
        /// </summary>
        public const string Staion = "staion";

        /// <summary>
        /// 日期标识- day
        /// </summary>
        public const string Day = "day";
    }
}
