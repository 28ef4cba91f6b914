using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 往来单位实体类
    /// </summary>
    public class evnerix_wms_bussinese_contacts : ConfigEntityBase
    {
        /// <summary>
        /// 地区id
        /// </summary>
        public int areaid { get; set; }
        /// <summary>
        /// 省级ID
        /// </summary>
        public int provinceid { get; set; }
        /// <summary>
        /// 城市等级ID
        /// </summary>
        public int cityid { get; set; }
        /// <summary>
        /// 供货方式 1供应商 2提供方
        /// </summary>
        public int supply_type { get; set; }
        /// <summary>
        /// 名称 唯一
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 流水编号
        /// </summary>
        public string serial_number { get; set; }
        /// <summary>
        /// 企业名称
        /// </summary>
        public string enterprise_name { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string linkman { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string phone { get; set; }
        /// <summary>
        /// 移动电话
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 邓氏编码
        /// </summary>
        public string duns { get; set; } = string.Empty;
        /// <summary>
        /// 传真
        /// </summary>
        public string fax { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// 首页地址
        /// </summary>
        public string homepage { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public int creator { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime create_time { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public int updator { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime update_time { get; set; }
        /// <summary>
        /// 项目id
        /// </summary>
        public int projectid { get; set; }
    }
}
