namespace Evnerix.CommonUtil
{
    /// <summary>
    /// Holds the one configuration source of the process; the last source injected wins.
    /// </summary>
    public class ConfigFactory
    {
        private static IConfig _config;

        /// <summary>
        /// 注入配置源
        /// </summary>
        public static void InitConfigByInject(IConfig config)
        {
            _config = config;
        }

        /// <summary>
        /// 获取当前配置源
        /// </summary>
        public static IConfig GetConfig()
        {
            return _config;
        }
    }

    /// <summary>
    /// Opened with "using static" by the uniform config component; it holds no members.
    /// </summary>
    public static class MapConfigFactory
    {
    }
}
