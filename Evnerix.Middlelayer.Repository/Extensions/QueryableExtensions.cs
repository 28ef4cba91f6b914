/*
 * Extension methods for building LINQ queries at run time: ordering an IQueryable by a property
 * named in a string, and joining two predicate expressions with And or Or. Both
 * OrderByPropertyName overloads hand off to the nested QueryableHelper<T>, which builds an x =>
 * x.Property lambda once per type and name, caches it in a locked dictionary, and calls
 * Queryable.OrderBy or OrderByDescending through dynamic dispatch so the key type is picked at run
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Extensions
{
    /// <summary>
    /// Queryable 相关扩展方法
    /// </summary>
    public static class QueryableExtensions
    {
        /// <summary>
        /// 动态排序
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="queryable">查询对象</param>
        /// <param name="propertyName">属性名称</param>
        /// <returns></returns>
        public static IQueryable<T> OrderByPropertyName<T>(this IQueryable<T> queryable, string propertyName)
        {
            // Ascending order; the same as passing desc false to the other overload.
            return QueryableHelper<T>.OrderBy(queryable, propertyName, false);
        }

        /// <summary>
        /// 动态排序
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="queryable">查询对象</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="desc">是否降序，true：降序；false：升序</param>
        /// <returns></returns>
        public static IQueryable<T> OrderByPropertyName<T>(this IQueryable<T> queryable, string propertyName, bool desc)
        {
            return QueryableHelper<T>.OrderBy(queryable, propertyName, desc);
        }

        /// <summary>
        ///         Or
        /// </summary>
        /// <param name="expr1">expr1</param>
        /// <param name="expr2">expr2</param>
        /// <returns></returns>
        public static Expression<Func<T, bool>> Or<T>(
            this Expression<Func<T, bool>> expr1,
            Expression<Func<T, bool>> expr2)
        {
            // Applies expr2 to expr1's parameter, so the combined lambda keeps one parameter and
            // expr2's own parameter is bound through the invocation instead of being rewritten.
            var invokedExpr = Expression.Invoke(expr2, expr1.Parameters);
            // Expression.Or evaluates both sides, unlike OrElse; for example x => x.A joined with
            // x => x.B gives x => x.A | Invoke(x => x.B, x).
            return Expression.Lambda<Func<T, bool>>
                  (Expression.Or(expr1.Body, invokedExpr), expr1.Parameters);
        }

        #region 扩展方法

        /// <summary>
        ///         And
        /// </summary>
        /// <param name="expr1">expr1</param>
        /// <param name="expr2">expr2</param>
        /// <returns></returns>
        public static Expression<Func<T, bool>> And<T>(
            this Expression<Func<T, bool>> expr1,
            Expression<Func<T, bool>> expr2)
        {
            // Same construction as Or but with Expression.And, which also evaluates both sides
            // rather than short-circuiting like AndAlso.
            var invokedExpr = Expression.Invoke(expr2, expr1.Parameters);
            return Expression.Lambda<Func<T, bool>>
                  (Expression.And(expr1.Body, invokedExpr), expr1.Parameters);
        }

        /// <summary>
        /// Func 转换为 Predicate
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="func"></param>
        /// <returns></returns>
        public static Predicate<T> ConvertToPredicate<T>(this Func<T, bool> func)
        {
            // Wraps the delegate, so calling the Predicate calls func.
            return new Predicate<T>(func);
        }
        #endregion

        /// <summary>
        /// 指定类型动态排序器
        /// </summary>
        /// <typeparam name="T"></typeparam>
        private static class QueryableHelper<T>
        {
            /// <summary>
            /// Static inside a generic class, so each T gets its own cache keyed by the exact
            /// property name; entries are never removed.
            /// </summary>
            private static Dictionary<string, LambdaExpression> cache = new Dictionary<string, LambdaExpression>();

            /// <summary>
            /// 动态排序
            /// </summary>
            /// <param name="queryable">IQueryable对象</param>
            /// <param name="desc">是否降序</param>
            /// <param name="propertyName">排序的属性</param>
            /// <returns></returns>
            public static IQueryable<T> OrderBy(IQueryable<T> queryable, string propertyName, bool desc)
            {
                // dynamic lets the runtime binder choose Queryable.OrderBy<T, TKey> with TKey
                // taken from the lambda's actual Expression<Func<T, TKey>> type, so an int
                // property gives TKey int.
                dynamic _expression = GetLambdaExpression(propertyName);
                return desc ? Queryable.OrderByDescending(queryable, _expression) : Queryable.OrderBy(queryable, _expression);
            }

            /// <summary>
            /// 获取Lambda表达式
            /// </summary>
            /// <param name="propertyName">属性名</param>
            /// <returns>Lambda表达式</returns>
            private static LambdaExpression GetLambdaExpression(string propertyName)
            {
                // Dictionary is not thread-safe, so lookup and insert share one lock across
                // threads.
                lock (cache)
                {
                    if (cache.ContainsKey(propertyName))
                        return cache[propertyName];
                    ParameterExpression parameterExpression = Expression.Parameter(typeof(T));
                    // Throws ArgumentException if T has no such property; nothing is cached then,
                    // so the next call tries again.
                    MemberExpression memberExpression = Expression.Property(parameterExpression, propertyName);
                    LambdaExpression lambdaExpression = Expression.Lambda(memberExpression, parameterExpression);
                    cache[propertyName] = lambdaExpression;
                    return lambdaExpression;
                }
            }
        }
    }
}
