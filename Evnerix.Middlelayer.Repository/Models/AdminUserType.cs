namespace Evnerix.Middlelayer.Repository.Models.Reports
{
    /// <summary>
    /// 后台用户类型 (evnerix_user.type)
    /// </summary>
    public enum AdminUserType
    {
        超级管理员 = 1,
        后台管理 = 2
    }
}
