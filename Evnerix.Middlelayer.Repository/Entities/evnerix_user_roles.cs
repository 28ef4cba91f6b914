namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// Role. A new role defaults to type 1 and userlevel 0 unless the caller sets them.
    /// </summary>
    public class evnerix_user_roles : ConfigEntityBase
    {
        /// <summary>
        /// 角色名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 角色描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 类型 1.管理员 2员工
        /// </summary>
        public int type { get; set; } = 1;
        /// <summary>
        /// 角色等级
        /// </summary>
        public int userlevel { get; set; } = 0;
    }
}
