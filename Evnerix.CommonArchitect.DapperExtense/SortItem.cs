/*
 * Represents one ORDER BY term. SqlConditon ignores its argument and joins SortName with the
 * SortType member name, for example "CreateTime Desc".
 */
using System;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class SortItem : SearchItemBase
    {
        /// <summary>
        /// 排序属性名称，用于拼接
        /// </summary>
        public override string PropName { get; set; }

        public override string ItemName { get; set; }

        /// <summary>
        /// 搜索索引顺序
        /// </summary>
        public int? SortIndex { get; set; }

        /// <summary>
        /// 排序名称
        /// </summary>
        public string SortName { get; set; }
        /// <summary>
        /// 是否为升序
        /// </summary>
        public SortType OrderType { get; set; }

        public override string SqlConditon(object enti)
        {
            return SortName + " " + OrderType.ToString();
        }

        public override bool IsParam(object enti)
        {
            // Sort terms bind no parameters, so the where-building calls throw
            // NotSupportedException; sort items must never be passed through the where-building
            // path.
            throw new NotSupportedException();
        }

        public override object SqlParam(object enti)
        {
            throw new NotSupportedException();
        }
    }
}
