namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 根据当前账户所属的公司和项目获取人员列表
    /// </summary>
    public class ResponseAllUserByCurrentUserProjectId
    {
        /// <summary>
        /// 工号ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 单位ID
        /// </summary>
        public int sectionid { get; set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public int mid { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 工号
        /// </summary>
        public string work_code { get; set; }

    }
}
