namespace Evnerix.Middlelayer.Repository.Request
{ 
    /// <summary>
    /// 设置不同项目规模角色的权限赋值请求参数
    /// </summary>
    public class RequestSetProjectTypeRoleMaintenance
    {
        /// <summary>
        /// 角色Id
        /// </summary>
        public int roleid { get; set; }

        /// <summary>
        /// 权限Id的数组
        /// </summary>
        public int?[] permissions { get; set; }
    }
}
