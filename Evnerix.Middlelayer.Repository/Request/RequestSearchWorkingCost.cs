namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 根据条件工种工时的请求实体
    /// </summary>
    public class RequestSearchWorkingCost
    {
        /// <summary>
        /// 工种
        /// </summary>
        public int usergroup_id { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        public int page { get; set; }

        /// <summary>
        /// 页数容量
        /// </summary>
        public int pagesize { get; set; }
    }
}
