namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 添加工种工时的请求实体
    /// </summary>
    public class RequestAddWorkingCost
    {
        /// <summary>
        /// 工种
        /// </summary>
        public int usergroup_id { get; set; }

        /// <summary>
        /// 工种工时分配的Id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 工时：前端传入的时间为秒数,需转换保存到数据库
        /// </summary>
        public decimal work_cost { get; set; }

        /// <summary>
        /// 复合工种Id
        /// </summary>
        public int complex_id { get; set; }

        /// <summary>
        /// 复合工种名称
        /// </summary>
        public string complex_name { get; set; }
    }
}
