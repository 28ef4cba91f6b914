/*
 * One instance holds one staff row, bound to sheet columns by ExcelColumn headers, with
 * EmptyValidate on the required cells and patterns on mobile and email.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Staff row for ImportUsers; department and position are given by title. Create_time is the
    /// join date as text, parsed by the repository.
    /// </summary>
    public class UserList : ImportBase
    {
        [ExcelColumn("姓名")]
        [EmptyValidate("NameIsEmpty")]
        public string Name { get; set; }

        [ExcelColumn("性别")]
        public string Sex { get; set; }

        [ExcelColumn("部门")]
        [EmptyValidate("SectionIsEmpty")]
        public string Section { get; set; }

        [ExcelColumn("岗位")]
        [EmptyValidate("UsergroupIsEmpty")]
        public string Usergroup { get; set; }

        /// <summary>
        /// The pattern needs exactly 11 digits with a leading 1, so a value with a country prefix,
        /// a space or a dash fails.
        /// </summary>
        [ExcelColumn("手机")]
        [EmptyValidate("MobileIsEmpty")]
        [RegularExpressionValidate(@"^1\d{10}$", "MobileIsInvalid")]
        public string Mobile { get; set; }

        [ExcelColumn("固话")]
        public string Fixed_line { get; set; }

        [ExcelColumn("邮箱")]
        [RegularExpressionValidate(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", "EmailIsInvalid")]
        public string Email { get; set; }

        [ExcelColumn("入职日期")]
        public string Create_time { get; set; }

        [ExcelColumn("密码")]
        public string Password { get; set; }

        /// <summary>
        /// The staff code is required, unlike the password and rank.
        /// </summary>
        [ExcelColumn("工号")]
        [EmptyValidate("UserCodeIsEmpty")]
        public string Work_code { get; set; }

        [ExcelColumn("职级")]
        public string Rank { get; set; }
    }
}
