/*
 * Common contract for search and sort items: given the specification entity, IsParam decides
 * inclusion, SqlConditon yields the SQL fragment, and SqlParam yields the bound value.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public abstract class SearchItemBase
    {
        /// <summary>
        /// 属性名称，用于拼接
        /// </summary>
        public abstract string PropName { get; set; }

        /// <summary>
        /// 生成字段名
        /// </summary>
        public abstract string ItemName { get; set; }

        public abstract string SqlConditon(object enti);

        public abstract bool IsParam(object enti);

        public abstract object SqlParam(object enti);
    }
}
