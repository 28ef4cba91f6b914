/*
 * Company row with a Chinese name and its pinyin, an address split into country, province, city,
 * county and detail, telephone, website, email and contact text, and lat and lon as doubles.
 * fatherid, brandid, mid, type and the three industry levels are ints.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_company : ConfigEntityBase
    {
        public evnerix_company()
        {

        }
        public String chinesename { get; set; }
        public String chinesepinyin { get; set; }
        public String country { get; set; }
        public String province { get; set; }
        public String city { get; set; }
        public String county { get; set; }
        public String detailaddress { get; set; }
        public int fatherid { get; set; }
        public int brandid { get; set; }
        public int industry_first { get; set; }
        public int industry_second { get; set; }
        public int industry_third { get; set; }
        public double lat { get; set; }
        public double lon { get; set; }
        public String telephone { get; set; }
        public String website { get; set; }
        public String email { get; set; }
        public int type { get; set; }
        public String litpic { get; set; }
        public String description { get; set; }
        public int mid { get; set; }
        public String companycode { get; set; }
        public String identification { get; set; }
        public String contact { get; set; }
        /// <summary>
        /// Held as a string, unlike the DateTime time columns on several other entities.
        /// </summary>
        public String create_time { get; set; }
    }
}
