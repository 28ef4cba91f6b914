/*
 * Paging and project fields shared by requests; the constructor sets Offset to 1 and Limit to
 * 10000 so omitted values aren't zero.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 公共基础请求参数类
    /// </summary>
    public class RequestBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RequestBase()
        {
            Offset = 1;
            Limit = 10000;
        }

        public int Offset { get; set; }

        public int Limit { get; set; }

        public int ProjectId { get; set; }
    }
}
