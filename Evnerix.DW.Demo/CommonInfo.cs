/*
 * Shared constants: two database config names used by the slice DAL, a format that truncates a
 * time to its hour, and a Redis hash key.
 */
namespace Evnerix.DW.Demo
{
    public class CommonInfo
    {
        //数据处理服务端数据库配置
        public const string DataProcessConfig = "DataProcessDbConfig";
        //中间件集群数据库配置
        public const string MidDataProcessConfig = "MidDataProcess";
        //统计数据库服务端数据库配置
        public const string TpmConfig = "TpmDbConfig";

        public const string TimeHourConfig = "HH:00:00";
        public const string RedisNowDate = "SliceSateDate";
    }
}
