using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 企业信息
    /// </summary>
    public class Company : EntityBase
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 使用公司名称
        /// </summary>
        public string chinesename { get; set; }
        /// <summary>
        /// 使用公司拼音
        /// </summary>
        public string chinesepinyin { get; set; }
        /// <summary>
        /// 使用公司详细地址
        /// </summary>
        public string detailaddress { get; set; }
        /// <summary>
        /// 使用公司行业
        /// </summary>
        public string industry { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string telephone { get; set; }
        /// <summary>
        /// 公司网址
        /// </summary>
        public string website { get; set; }
        /// <summary>
        /// 单位邮箱
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// 公司图片地址
        /// </summary>
        public string litpic { get; set; }
        /// <summary>
        /// 企业简介
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 公司标识码
        /// </summary>
        public string companycode { get; set; }
        /// <summary>
        /// 统一社会代码
        /// </summary>
        public string identification { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string contact { get; set; }
        /// <summary>
        /// 省级标识
        /// </summary>
        public string province { get; set; }
        /// <summary>
        /// 省级名称
        /// </summary>
        public string provinceTitle { get; set; }
        /// <summary>
        /// 市级标识
        /// </summary>
        public string city { get; set; }
        /// <summary>
        /// 市级名称
        /// </summary>
        public string cityTitle { get; set; }

        /// <summary>
        /// 区级标识
        /// </summary>
        public string county { get; set; }
        /// <summary>
        /// 区级名称
        /// </summary>
        public string countyTitle { get; set; }
        /// <summary>
        /// 行业一级
        /// </summary>
        public int industry_first { get; set; }
        /// <summary>
        /// 行业二级
        /// </summary>
        public int industry_second { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string create_time { get; set; }
    }
}
