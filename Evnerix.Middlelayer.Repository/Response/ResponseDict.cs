namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// One dictionary entry; cat groups entries and dkey picks one within a group.
    /// </summary>
    public class ResponseDict
    {
        /// <summary>
        /// 字典类别标识
        /// </summary>
        public string cat { get; set; }
        /// <summary>
        /// 字典key标识
        /// </summary>
        public string dkey { get; set; }
        /// <summary>
        /// 字典val
        /// </summary>
        public string dval { get; set; }
        /// <summary>
        /// 字母
        /// </summary>
        public string letter { get; set; }
    }
}
