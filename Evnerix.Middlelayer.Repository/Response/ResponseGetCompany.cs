using System;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 获取当前用户的相关信息
    /// </summary>
    public class ResponseGetCompany
    {
        /// <summary>
        /// section Id 
        /// </summary>
        public System.Int32 id { get; set; }
        /// <summary>
        /// 中文名称
        /// </summary>
        public System.String chinesename { get; set; }

    }
    /// <summary>
    /// Company remark and logo text.
    /// </summary>
    public class CompanyInfo
    {
       public string  remark { get; set; }

        public string logo { get; set; }
    }
}
