/*
 * Maps a license string to a status without reading or checking any license contents: blank input
 * is reported as Missing, and any other text is reported as Invalid.
 */
namespace Evnerix.Middlelayer.Common.Helpers
{
    /// <summary>
    /// 授权状态。代码中没有授权文件格式与验证密钥，无法验证的授权只能是Invalid，绝不为有效。
    /// </summary>
    public enum LicenseStatus
    {
        Missing = 0,
        Invalid = 1
    }

    public class LicenseInformation
    {
        public LicenseStatus Status { get; set; }
    }

    /// <summary>
    /// 模块授权状态
    /// </summary>
    public class ModuleStatus
    {
    }

    public static class LicenseHelper
    {
        /// <summary>
        /// 授权内容为空时为Missing；否则因无法验证而为Invalid
        /// </summary>
        public static LicenseInformation GetLicenseStatus(string license)
        {
            // Whitespace-only text counts as blank: "  " gives Missing, "abc" gives Invalid.
            return new LicenseInformation { Status = string.IsNullOrWhiteSpace(license) ? LicenseStatus.Missing : LicenseStatus.Invalid };
        }
    }
}
