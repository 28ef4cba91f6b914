namespace Evnerix.Middlelayer.Repository.Models.Result
{
    /// <summary>
    /// 导入用户时的行错误码 ("行号,错误码"); follows ImportEnum's 91000xx codes in a range of its own.
    /// </summary>
    public enum ErrorCode
    {
        之前添加部门不存在 = 9100100,
        之前添加分组不存在 = 9100101,
        手机业务账号已存在 = 9100102,
        手机业务账号不存在 = 9100103,
        人员账号已存在 = 9100104,
        人员编号不存在 = 9100105
    }
}
