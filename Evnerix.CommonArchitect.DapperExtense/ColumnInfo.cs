/*
 * Groups a property name, its mapped column name and the column's CLR type into one record.
 */
using System;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class ColumnInfo
    {
        public string PropertyName { get; set; }
        public string ColumnName { get; set; }
        public Type ColumnType { get; set; }
    }
}
