using System;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// Fluent builder: Add, Or and Sort return the same specification for chaining.
    /// </summary>
    public interface ISpecification<T> : IDisposable, ISpecification where T : class
    {

        #region 各种条件

        /// <summary>
        /// 添加与条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        ISpecification<T> Add(SearchItem<T> condition);
        /// <summary>
        /// 添加或条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        ISpecification<T> Or(SearchItem<T> condition);
        /// <summary>
        /// 添加排序条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        ISpecification<T> Sort(SortItem condition);
        #endregion
    }
}
