namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 角色权限中间表
    /// </summary>
    public class evnerix_user_role_power : ConfigEntityBase
    {
        /// <summary>
        /// 权限id
        /// </summary>
        public int powerid { get; set; }
        /// <summary>
        /// 角色id
        /// </summary>
        public int roleid { get; set; }
    }
}
