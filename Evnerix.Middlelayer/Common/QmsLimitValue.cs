namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// QMS 异常填写控制上限值
    /// </summary>
public class QmsLimitValue
    {
        /// <summary>
        /// 正数上限
        /// </summary>
        public const string MaxValue = "999999999";

        /// <summary>
        /// 负数上限
        /// </summary>
        public const string MinValue = "-999999999";
    }
}
