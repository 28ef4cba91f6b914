/*
 * Attribute whose ColumnName, when set, replaces the property name as the mapped column name.
 */
using System;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 针对model，列属性，如果全部不加，则表示与model所有参数一致
    /// 标记与entitiy之间的映射关系
    /// </summary>
    public class ColumnAttribute : Attribute
    {
        public string ColumnName { get; set; }
    }
}
