/*
 * Plain string key and value pair, with no validation on either field.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 公共键值对实体
    /// </summary>
    public class RequestKeyValue
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
