namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 根据条件查询班组的请求实体
    /// </summary>
    public class RequestGetWorkingGroups
    {
        /// <summary>
        /// 层级Id
        /// </summary>
        public int levelId { get; set; } = 0;

        /// <summary>
        /// 筛选——分区
        /// </summary>
        public int sectionId { get; set; } = 0;

        /// <summary>
        /// 筛选——班次
        /// </summary>
        public int shiftId { get; set; } = 0;

        /// <summary>
        /// 筛选——用户
        /// </summary>
        public int userId { get; set; } = 0;

        /// <summary>
        /// 筛选——班组id
        /// </summary>
        public int workgroup_id { get; set; } = 0;

        /// <summary>
        /// 当前页数
        /// </summary>
        public int page { get; set; } = 1;

        /// <summary>
        /// 页数容量
        /// </summary>
        public int pagesize { get; set; } = 10;

        /// <summary>
        /// 筛选——时间区段
        /// </summary>
        public string timerange { get; set; } = "";
    }
}
