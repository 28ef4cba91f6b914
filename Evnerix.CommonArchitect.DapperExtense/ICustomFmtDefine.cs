using System;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// Lets a search item build its own SQL fragment instead of the standard formatter.
    /// </summary>
    public interface ICustomFmtDefine
    {
        /// <summary>
        /// 是否需要接着字段统一进行where拼接
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        bool IsNeedConvert(object val, SearchItemBase searchItem);
        /// <summary>
        /// 是否需要根据自定义的搜索条件生成自己的查询sql,然后全局那么类型值在最后都不进行拼接
        /// 如果是，那么说明字段b如果有值进行文词搜索，那么搜索条件最后生成
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        bool IsAllCoustom(object val,SearchItemBase searchItem);
        string Convert(object val,SearchItemBase searchItem);
    }
}
