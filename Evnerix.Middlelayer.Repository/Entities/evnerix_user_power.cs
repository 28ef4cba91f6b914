namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// Permission node. Rows form a tree through parent and parentvalue, and roles are linked to
    /// these rows through the role-permission table by id.
    /// </summary>
    public class evnerix_user_power : ConfigEntityBase
    {
        /// <summary>
        /// 权限目录节点名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// Permission value. parentvalue on child rows holds this value, so changing it leaves
        /// children pointing at a value that no longer exists.
        /// </summary>
        public string value { get; set; }
        /// <summary>
        /// 父权限代码
        /// </summary>
        public string parent { get; set; }
        /// <summary>
        /// 父权限值
        /// </summary>
        public string parentvalue { get; set; } = string.Empty;
        /// <summary>
        /// 权限类型（菜单权限，按钮权限，API权限）
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int sorting { get; set; } = 0;
        /// <summary>
        /// 是否显示
        /// </summary>
        public int hidden { get; set; }
        /// <summary>
        /// 菜单图标
        /// </summary>
        public string icon { get; set; } = string.Empty;
    }
}
