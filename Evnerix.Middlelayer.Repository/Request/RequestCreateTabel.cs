namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 建表
    /// </summary>
    public class RequestCreateTabel
    {
        /// <summary>
        /// 项目id
        /// </summary>
        public string projectId { get; set; }

        /// <summary>
        /// 表名
        /// </summary>
        public string sql { get; set; }
    }
}
