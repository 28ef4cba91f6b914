/*
 * Returns the default value of T for every key without reading any settings.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public class GetAppSettingData
    {
        public T GetAppSettingValue<T>(string key) { return default(T); }
    }
}
