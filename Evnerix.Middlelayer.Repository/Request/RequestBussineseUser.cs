namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 业务查询客户的请求实体
    /// </summary>
    public class RequestBussineseUser
    {
        /// <summary>
        /// 业务Id
        /// </summary>
        public int bussineseid { get; set; }
        
        /// <summary>
        /// 客户Id
        /// </summary>
        public int userid { get; set; }
    }
}
