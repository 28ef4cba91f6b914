/*
 * Creates a UniformConfigComponent for the given service base URL and passes it to
 * ConfigFactory.InitConfigByInject.
 */
namespace Evnerix.CommonUtil.UniformConfigExtend
{
    /// <summary>
    /// 统一配置工厂
    /// </summary>
    public class UniformConfigFactory
    {
        /// <summary>
        /// 注册统一配置
        /// </summary>
        /// <param name="apiUrl"></param>
        public static void RegisterConfig(string apiUrl)
        {
            UniformConfigComponent ucc = new UniformConfigComponent(apiUrl);
            ConfigFactory.InitConfigByInject(ucc);
        }
    }
}
