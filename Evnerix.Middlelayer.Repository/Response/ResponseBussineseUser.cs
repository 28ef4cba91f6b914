namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// A user bound to a company, for company-user lists.
    /// </summary>
    public class ResponseBussineseUser
    {
        /// <summary>
        /// Row id, separate from userid and bussineseid.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public int userid { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public int bussineseid { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 帐户
        /// </summary>
        public string username { get; set; }
        /// <summary>
        /// 工号
        /// </summary>
        public string workcode { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string updator { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updatetime { get; set; }
        /// <summary>
        /// 邓白氏
        /// </summary>
        public string duns { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile { get; set; }

    }
}
