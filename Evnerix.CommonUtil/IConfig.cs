/*
 * Abstracts configuration reads: one typed key with a fallback default, or a whole section as an
 * object.
 */
using Microsoft.Extensions.Configuration;

namespace Evnerix.CommonUtil
{
    public interface IConfig
    {
        ConfigType CurrentConfigType { get; }

        T GetSectionKeyValue<T>(string sectionName, string keyName, T defaultValue, int pid = 0, int cid = 0);

        T GetSectionObj<T>(string sectionName, int pid = 0, int cid = 0);
    }
}
