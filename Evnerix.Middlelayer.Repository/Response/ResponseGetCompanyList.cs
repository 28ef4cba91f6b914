namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// One company with its address, industry tiers and contact details.
    /// </summary>
    public class ResponseGetCompanyList
    {
        /// <summary>
        /// ID
        /// </summary>

        public int id { get; set; }
        /// <summary>
        /// 中文名称
        /// </summary>
        public string chinesename { get; set; }
        /// <summary>
        /// 英文名称拼音 
        /// </summary>

        public string chinesepinyin { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string province { get; set; }
        /// <summary>
        /// 省名称
        /// </summary>
        public string provinceTitle { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public string city { get; set; }

        /// <summary>
        /// 市名称
        /// </summary>
        public string cityTitle { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string county { get; set; }

        /// <summary>
        /// 区名称
        /// </summary>
        public string countyTitle { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string detailaddress { get; set; }
        /// <summary>
        /// 父ID
        /// </summary>
        public int fatherid { get; set; }
        /// <summary>
        /// 品牌Id
        /// </summary>
        public int brandid { get; set; }

        /// <summary>
        /// 行业
        /// </summary>
        public string industry { get; set; }
        /// <summary>
        /// 一级行业
        /// </summary>
        public int industry_first { get; set; }
        /// <summary>
        /// 二级行业
        /// </summary>
        public int industry_second { get; set; }
        /// <summary>
        /// 三级行业
        /// </summary>
        public int industry_third { get; set; }
        /// <summary>
        /// 纬度 
        /// </summary>
        public string lat { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public double lon { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string telephone { get; set; }
        /// <summary>
        /// 网站
        /// </summary>
        public string website { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// 公司类型
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// LOGO
        /// </summary>
        public string litpic { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 创建者
        /// </summary>
        public int mid { get; set; }

        /// <summary>
        /// 公司代码
        /// </summary>
        public string companycode { get; set; }
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string identification { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string contact { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string create_time { get; set; }
    }
}
