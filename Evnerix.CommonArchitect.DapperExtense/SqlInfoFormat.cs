/*
 * Provides SQL statement templates written for MySQL, with placeholder tokens that SqlDataEnti
 * fills by plain string replacement, plus helpers that append ORDER BY and LIMIT clauses. Every
 * member is virtual, so a derived format can change a token or a template. The templates are built
 * from the token properties, so a changed token carries into each template.
 */
using System.Linq;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class SqlInfoFormat
    {
        /// <summary>
        /// 默认是MySql的格式
        /// </summary>
        public virtual string TableName => " @{TableName}";
        /// <summary>
        /// Tokens are matched literally by Replace; the table token includes its leading space, so
        /// the text around it keeps a single space after substitution.
        /// </summary>
        public virtual string Columns => "@{Columns}";
        public virtual string Values => "@{Values}";
        public virtual string ColumnConditions => "@{ColumnCondtions}";
        public virtual string WhereConditions => "@{WhereConditions}";




        #region 重要SQL定义

        public virtual string InsertSql => "insert " + TableName + "(" + Columns + ") values (" + Values + ") ";
        /// <summary>
        /// last_insert_id() returns the auto-increment value this insert created on the same
        /// connection.
        /// </summary>
        public virtual string InsertSqlWithMaxId => "insert " + TableName + "(" + Columns + ") values (" + Values + "); select last_insert_id(); ";
        /// <summary>
        /// set @{ColumnCondtions} where @{WhereConditions}
        /// </summary>
        public virtual string UpdateSql => "update " + TableName + " set " + ColumnConditions + " where " + WhereConditions;
        /// <summary>
        /// @{Columns}
        /// </summary>
        public virtual string SelectSql => "select " + Columns + " from " + TableName + " Where " + WhereConditions;

        public virtual string DeleteSql => "delete from " + TableName + " where " + WhereConditions;
        /// <summary>
        /// 加排序
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public virtual string AddOrderby(string sql, string orderby)
        {
            // A null or empty orderby leaves the text unchanged; otherwise the value is appended
            // exactly as given after ORDER BY.
            if (!string.IsNullOrEmpty(orderby))
            {
                sql += " ORDER BY " + orderby;
            }
            return sql;
        }
        public virtual string AddPages(string sql, int pageIndex, int pageSize, bool isCurrentToInfinity = false)
        {
            // pageIndex is 1-based, e.g. page 3 of 20 gives "LIMIT 40,20". isCurrentToInfinity
            // passes the largest unsigned 64-bit value as the count.
            sql += string.Format(" LIMIT {0},{1} ", (pageIndex - 1) * pageSize, isCurrentToInfinity ? ulong.MaxValue.ToString() : pageSize.ToString());
            return sql;
        }

        #endregion
    }
}
