/*
 * Holds the relative endpoint paths of the remote configuration service; UniformConfigComponent
 * appends them to its base URL when it asks for a single key or for a section's project tree.
 */
using static Evnerix.CommonUtil.MapConfigFactory;

namespace Evnerix.CommonUtil.UniformConfigExtend
{
    public class UniformCommonInfo
    {
        /// <summary>
        /// key获取值接口
        /// </summary>
        public const string KeyInfoAddr = "/UniformConfig/GetValueByKey";

        /// <summary>
        /// Section获取值接口
        /// </summary>
        public const string SectionInfoAddr = "/UniformConfig/GetSectionValues";

        /// <summary>
        /// section树状结构接口
        /// </summary>
        public const string SectionTreeInfoAddr = "/UniformConfig/GetSectionProjectAndItemTree";
    }
}
