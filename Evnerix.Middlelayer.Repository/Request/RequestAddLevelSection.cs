namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Body for adding a level section. The ids bind as 0 when omitted, so a 0 parentid may stand
    /// for no parent.
    /// </summary>
    public class RequestAddLevelSection
    {
        /// <summary>
        /// 职责大类
        /// </summary>
        public int dutymid { get; set; }

        /// <summary>
        /// 层级ID
        /// </summary>
        public int levelid { get; set; }

        /// <summary>
        /// 部分名称
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 上级Id
        /// </summary>
        public int parentid { get; set; }
    }
}
