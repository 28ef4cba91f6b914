/*
 * Describes one project with its title, description and create time, initial and final quotes,
 * customer name, creator, customer contact and mobile, sales name, type name and dashboard ids; a
 * second class carries just an id and a title.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetProject
    {
        public int projectid { get; set; }

        public string title { get; set; }

        public string description { get; set; }

        /// <summary>
        /// Create time is held as an int, not a DateTime.
        /// </summary>
        public int createtime { get; set; }
        /// <summary>
        /// 初始报价
        /// </summary>
        public String initialquotation { get; set; }
        /// <summary>
        /// 最终报价
        /// </summary>
        public String finaloffer { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string companyname { get; set; }
        /// <summary>
        /// 创客姓名
        /// </summary>

        public string creatname { get; set; }
        /// <summary>
        /// 客户负责人
        /// </summary>
        public string responsiblename { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string mobile { get; set; }
        public string salename { get; set; }
        public string typename { get; set; }
        /// <summary>
        /// Dashboard ids are kept together in one string.
        /// </summary>
        public string dashboard_ids { get; set; }

    }

    public class ResponseGetProjectTitle
    {
        public int id { get; set; }
        public string title { get; set; }
    }
}
