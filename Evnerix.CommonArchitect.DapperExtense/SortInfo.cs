using System;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// order info.
    /// </summary>
    public class SortInfo
    {
        /// <summary>
        /// property.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// column name.
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// CLR type of the sort column.
        /// </summary>
        public Type ColumnType { get; set; }
    }
}
