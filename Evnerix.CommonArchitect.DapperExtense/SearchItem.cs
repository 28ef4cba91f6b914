using System;
using System.Linq.Expressions;
using System.Collections.Concurrent;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 搜索条件属性定义
    /// </summary>
    public class SearchAttribute : Attribute
    {
        /// <summary>
        /// 搜索索引 = 搜索顺序控制的基础，值越小越靠前
        /// </summary>
        public int? Index { get; set; }

        /// <summary>
        /// 匹配列名称
        /// </summary>
        public string MatchColumnName { get; set; }
        
        /// <summary>
        /// 搜索类型  and or 
        /// </summary>
        public SearchTypeCondition SearchType { get; set; }

        /// <summary>
        /// 搜索比较条件
        /// </summary>
        public SearchCondition SearchCond { get; set; }
                
        /// <summary>
        /// 属性是否加载空值元素
        /// </summary>
        /// <remarks>1）搜索默认检索搜索条件为非空值; 】
        /// 2) 若想搜索空属性的记录，可设置【属性IsIgnoreEmpty=True; (Value = 空白 === 属性=null 等同效果)
        /// </remarks>
        public bool IsIgnoreEmpty { get; set; }

        /// <summary>
        /// 展示值方式
        /// </summary>
        /// <example>1) ${0}@dictDataInfo  ==> 根据查询标识到字典资料中搜索值
        /// <para>2) ${0}@{_ShareServerUrl}/ExtSearch/GetCCCCC ==>根据 变量 _ShareServerUrl值搜索,且返回值需要渲染 形如: 1 : 展示值1,2:展示值2  的形式 </para>
        /// <para>3) ${0}@_ShareServerUrl  ==>特殊情形：（当且仅当）_codeValue-Pair类型 查询 {当值 == "" 返回 _codeValue-Pair["" ] }</para>
        /// </example>
        public string ValueFmt { get; set; }

        /// <summary>
        /// 自定义格式化类型
        /// </summary>
        public Type CustomFmtDefine { get; set; }
   }

    /// <summary>
    /// 搜索忽略属性定义
    /// </summary>
    public class SearchIgnoreAttribute : SearchAttribute
    {
        
    }

    /// <summary>
    /// 排序属性定义
    /// </summary>
    public class SortAttribute : Attribute
    {
        /// <summary>
        /// 排序索引
        /// </summary>
        public int? SortIndex { get; set; }

        /// <summary>
        /// 排序列名称
        /// </summary>
        public string SortName { get; set; }

        /// <summary>
        /// 排序方式
        /// </summary>
        public SortType OrderType { get; set; }
    }

    /// <summary>
    /// 搜索条件实体基类
    /// </summary>
    public partial class SearchBase {

        /// <summary>
        /// App 客戶端代码   ----      同步services.AppSettings.Json中   ClientApps(name) 设定值，  若无设定则不确定使用哪个数据源
        /// </summary>
        public string AppClientCode { get; set; }

        /// <summary>
        /// 客户端执行环境
        /// </summary>
        public ClientEnv AppClientEnv { get; set; }
    }

    /// <summary>
    /// 搜索项目基础
    /// </summary>
    public abstract class SearchItemBase
    {
        /// <summary>
        /// PropName is the entity property read for the value; ItemName is the column name used in
        /// the generated SQL.
        /// </summary>
        public abstract string PropName { get; set; }

        public abstract string ItemName { get; set; }

        /// <summary>
        /// 是否当前参数值
        /// </summary>
        /// <param name="enti"></param>
        /// <returns></returns>
        public abstract bool IsParam(object enti);

        /// <summary>
        /// 生成SQL搜索语句
        /// </summary>
        /// <param name="paramVal"></param>
        /// <returns></returns>
        public abstract string SqlConditon(object paramVal);

        /// <summary>
        /// 生成SQL条件参数
        /// </summary>
        /// <param name="enti"></param>
        /// <returns></returns>
        public abstract Object SqlParam(object enti);

    }
}
