using Evnerix.Middlelayer.Common.ModuleEnum;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Body for adding a supplier record. The Required attributes reject a null string with the
    /// message key shown. The int and enum members always hold a value, so Required never rejects
    /// them: an omitted typeNameID arrives as 0 and an omitted type as generalCustomer. Optional
    /// strings default to empty rather than null, so they can be used without a null check. statu
    /// defaults to false.
    /// </summary>
    public class RequestAddBusiness
    {
        /// <summary>
        /// 供应商主表id
        /// </summary>
        [Required(ErrorMessage = "TypeIDNotNull")]
        public int typeNameID { get; set; }
        /// <summary>
        /// 供应商简称
        /// </summary>
        [Required(ErrorMessage = "BusinessNameNotNull")]
        public string name { get; set; }
        /// <summary>
        /// 供应公司名称
        /// </summary>
        [Required(ErrorMessage = "CompanyNameNotNull")]
        public string enterprise_name { get; set; }
        /// <summary>
        /// 供应商地址
        /// </summary>
        [Required(ErrorMessage = "AddressNotNull")]
        public string address { get; set; }
        /// <summary>
        /// 供应商联系人
        /// </summary>
        [Required(ErrorMessage = "ContractNotNull")]
        public string linkman { get; set; }
        /// <summary>
        /// 供应商联系方式（办公固话）
        /// </summary>
        [Required(ErrorMessage = "PhoneNotNull")]
        public string phone { get; set; }
        /// <summary>
        /// 供应商联系方式 手机
        /// </summary>
        [Required(ErrorMessage = "MobileNotNull")]
        public string mobile { get; set; } = string.Empty;
        /// <summary>
        /// 供应商联系方式 传真
        /// </summary>
        public string fax { get; set; } = string.Empty;
        /// <summary>
        /// 供应商联系方式 邮箱
        /// </summary>
        public string email { get; set; } = string.Empty;
        /// <summary>
        /// 供应商联系方式 主页
        /// </summary>
        public string homepage { get; set; } = string.Empty;
        /// <summary>
        /// 备注
        /// </summary>
        public string description { get; set; } = string.Empty;
        /// <summary>
        /// 状态
        /// </summary>
        public bool statu { get; set; } = false;
        /// <summary>
        /// 类型
        /// </summary>
        [Required(ErrorMessage = "BusinessTypeNotNull")]
        public WMSEnum type { get; set; } = WMSEnum.generalCustomer;
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string serial_number { get; set; } = string.Empty;
        /// <summary>
        /// 邓白氏码
        /// </summary>
        public string duns { get; set; } = string.Empty;
    }
}
