/*
 * One instance holds one supplier or customer row, each property bound to its sheet column by an
 * ExcelColumn header; name, company, address, contact and phone must be filled, and email is
 * checked against a pattern.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Supplier or customer row for ImportBusiness; city is an area name that must be a leaf of
    /// the area tree.
    /// </summary>
    public class wmsbusinessinfo : ImportBase
    {
        /// <summary>
        /// The serial number carries no check here, so it may be blank.
        /// </summary>
        [ExcelColumn("编号")]
        public string serial_number { get; set; }

        [ExcelColumn("名称")]
        [EmptyValidate("SupplierNameIsEmpty")]
        public string name { get; set; }

        [ExcelColumn("公司名称")]
        [EmptyValidate("CompanyNameIsEmpty")]
        public string enterprise_name { get; set; }

        [ExcelColumn("城市")]
        public string city { get; set; }

        [ExcelColumn("公司地址")]
        [EmptyValidate("CompanyAddressIsEmpty")]
        public string address { get; set; }

        [ExcelColumn("联系人")]
        [EmptyValidate("LinkmanIsEmpty")]
        public string linkman { get; set; }

        /// <summary>
        /// The phone cell is required while the mobile cell below is optional.
        /// </summary>
        [ExcelColumn("电话")]
        [EmptyValidate("TelephoneIsEmpty")]
        public string phone { get; set; }

        [ExcelColumn("手机")]
        public string mobile { get; set; }

        [ExcelColumn("传真")]
        public string fax { get; set; }

        /// <summary>
        /// Same email pattern as the staff sheet: one @, no whitespace, and a dot after the @.
        /// </summary>
        [ExcelColumn("邮箱")]
        [RegularExpressionValidate(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", "EmailIsInvalid")]
        public string email { get; set; }

        [ExcelColumn("主页")]
        public string homepage { get; set; }

        [ExcelColumn("邓白氏编码")]
        public string duns { get; set; }

        [ExcelColumn("描述")]
        public string description { get; set; }
    }
}
