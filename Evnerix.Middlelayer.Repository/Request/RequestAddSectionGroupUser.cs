namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 给组添加员工
    /// </summary>
    public class RequestAddSectionGroupUser
    {
        /// <summary>
        /// 车间班组Id
        /// </summary>
        public int groupid { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string mid { get; set; }
    }
}
