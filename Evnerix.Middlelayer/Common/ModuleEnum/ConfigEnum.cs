/*
 * Error codes for the config service, each with a Chinese message. 2000000 to 2000007 cover login,
 * user, project, token and logout, and 2010000 to 2010018 cover files, import and machines. The
 * three Tip_ members at the end reuse earlier codes under second names.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum ConfigEnum
    {
        [Description("用户名或密码错误")]
        LoginError = 2000000,

        [Description("重新登录信息不正确")]
        ReLoginFailed = 2000001,

        [Description("用户未找到")]
        UserNotFound = 2000002,

        [Description("项目用户未找到")]
        ProjectUserNotFound = 2000003,

        [Description("项目未找到")]
        ProjectNotFound = 2000004,

        [Description("Token未找到")]
        TokenIsEmpty = 2000005,

        [Description("登出信息未找到")]
        EncryptedDataIsEmpty = 2000006,

        [Description("登出失败")]
        LogoutFailed = 2000007,

        /// <summary>
        /// The second block starts at 2010000, which leaves 2000008 to 2009999 free.
        /// </summary>
        [Description("文件名未找到")]
        FileNameIsEmpty = 2010000,

        [Description("下载目录未找到")]
        DirectoryNotFound = 2010001,

        [Description("模板文件未找到")]
        TemplateFileNotFound = 2010002,

        [Description("模板文件未配置")]
        TemplateFileNotConfig = 2010003,

        [Description("上传文件为空")]
        UploadFileNotFound = 2010004,

        [Description("上传的不是Excel文件")]
        IsNotExcelFile = 2010005,

        [Description("导入失败")]
        ImportFailed = 2010006,

        [Description("获取用户信息失败")]
        GetTokenInfoError = 2010007,

        [Description("产线层级为空")]
        UserLevelNull = 2010008,

        [Description("已绑定子系统或部件")]
        MachineAlreadyBind = 2010009,

        [Description("设备属性未找到")]
        MachineAttributionNotFound = 2010010,

        [Description("设备未找到")]
        MachineNotFound = 2010011,

        [Description("导入的设备属性不正确")]
        MachineAttributionError = 2010012,

        [Description("当前设备属性不能重复导入")]
        MachineAttributionInvalid = 2010013,

        [Description("父级设备未找到")]
        ParentMachineNotFound = 2010014,

        [Description("工站未找到")]
        StationNotFound = 2010015,

        /// <summary>
        /// 2010016 refuses an Andon trigger on the machine, and 2010017 refuses deleting a machine
        /// that is already bound to a station.
        /// </summary>
        [Description("当前设备无法触发安灯")]
        AndonCanNotTrigger = 2010016,

        [Description("当前设备已绑定工位，无法删除")]
        MahcineCanNotDelete = 2010017,

        [Description("物料不存在父级")]
        PnParentNotfound = 2010018,
        /// <summary>
        /// Tip_2010008 equals UserLevelNull, so both names are one value, and converting 2010008
        /// back to a name or description may give either member.
        /// </summary>
        [Description("产线层级为空")]
        Tip_2010008 = UserLevelNull,

        [Description("已绑定子系统或部件")]
        Tip_2010009 = MachineAlreadyBind,

        [Description("设备未找到")]
        Tip_2010011 = MachineNotFound,
    }
}
