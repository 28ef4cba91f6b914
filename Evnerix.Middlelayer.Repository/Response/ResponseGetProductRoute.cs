/*
 * Describes one step in a product's process route: the product, the section and level it runs at,
 * its serial number and route code, working and prepare hours, and who created it and when.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 获取产品工艺信息
    /// </summary>
    public class ResponseGetProductRoute
    {
        /// <summary>
        /// 主键id 
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 产品id 
        /// </summary>
        public int productid { get; set; }
        /// <summary>
        /// 产品名称 
        /// </summary>
        public string productname { get; set; }
 
        /// <summary>
        /// 产品代码 
        /// </summary>
        public string productcode { get; set; }

        public int sectionid { get; set; }

        public string sectionname { get; set; }

        public int levelId { get; set; }

        public string levelname { get; set; }

        /// <summary>
        /// Serial number, route code, description, working hours, creator id and prepare start as 0
        /// or an empty string; the other fields start null or zero.
        /// </summary>
        public int serialnumber { get; set; } = 0;

        public string route_code { get; set; } = string.Empty;

        public string description { get; set; } = string.Empty;

        public double working_hours { get; set; } = 0;

        public int create_usermid { get; set; } = 0;

        /// <summary>
        /// Held as a DateTime, while create_time below is a string.
        /// </summary>
        public DateTime addtime { get; set; }
        public double prepare { get; set; } = 0;

        public string name { get; set; }

        public string create_username { get; set; }

        public string create_time { get; set; }
    }
}
