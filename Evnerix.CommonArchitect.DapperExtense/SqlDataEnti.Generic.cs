/*
 * Turns a model type T into SQL text for one table. It reflects over T's properties and their
 * Column, Key, IncrementKey and UpdateIgnore attributes to get column lists, formats them, and
 * puts them into the placeholder templates of a SqlInfoFormat. The constructor runs Init, which
 * picks the format and builds the insert, select, update and delete texts at once, so a type whose
 * columns or keys cannot produce them fails when constructed. Column lists and finished statements
 * are cached in instance fields after first use, but statements for sharded tables are rebuilt on
 * each call. Logical deletion builds an update text and also writes the delete marker value into
 * an entity through a compiled setter.
 */
using System.Collections.Generic;

using System.Reflection;

using System;

using System.Linq;

using System.Data;

using System.Collections.Concurrent;
using System.Linq.Expressions;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// @model：对应数据库表的Model
    /// </summary>
    public class SqlDataEnti<T> : SqlDataEnti
    {
        #region 全局变量
        Type type;
        CqrsDbConfig _config;
        Func<string, IDbConnection> _connFunc;
        TableInfo tableInfo;
        List<ColumnInfo> getAllUsedColumns;
        /// <summary>
        /// Comma-separated list of every mapped column, built once by GetAllFmtColumns and used for
        /// the select texts.
        /// </summary>
        public string strAllColumns;
        /// <summary>
        /// Column list text for each operation, filled on demand by GetFmtColumns; a missing key
        /// means it has not been built yet.
        /// </summary>
        public Dictionary<SqlOperate, string> dictColumns;
        /// <summary>
        /// Parameter list text for each operation, filled on demand by GetFmtValues in the same
        /// way.
        /// </summary>
        public Dictionary<SqlOperate, string> dictValueColumns;

        /// <summary>
        /// Cached statement texts; an empty or null value means the text still has to be built from
        /// the templates.
        /// </summary>
        string findByIdSql;
        string findByIdsSql;
        string findByConditions;
        string findCountByConditions;
        string updateByEntity;

        /// <summary>
        /// Last texts returned by the logical-delete builders, overwritten on every call and never
        /// read as a cache.
        /// </summary>
        string logicalDelIdSql;
        string logicalDelIdsSql;

        string deleteByIdSql;
        string deleteByIdsSql;

        /// <summary>
        /// Compiled setter that writes LogicalDelValue into the logical-delete property, created on
        /// first use.
        /// </summary>
        Action<T> _setLogicalAct;
        public override SqlInfoFormat SqlFormatInfoInstance { get; set; }
        #endregion
        /// <summary>
        /// The config and connection factory are stored before Init, because Init and the sharding
        /// setup in CurTableInfo read them.
        /// </summary>
        public SqlDataEnti(CqrsDbConfig config, Func<string, IDbConnection> connFunc)
        {
            type = typeof(T);
            _config = config;
            _connFunc = connFunc;
            Init();
        }
        /// <summary>
        /// Column names that clash with SQL keywords; GetColumnName compares against them after
        /// lowercasing, so "Set" and "SET" match too.
        /// </summary>
        string[] strSqlDefault = { "set", "values", "select" };
        #region 初始化
        private void Init()
        {
            // Every DbType value falls to the default branch, so the MySQL format is always used;
            // it must be assigned before any builder below, since they all read its templates.
            switch (_config.DbType)
            {
                default:
                    this.SqlFormatInfoInstance = new MySqlInfoFormat();
                    break;
            }

            // Loads and caches the table info; for sharded tables this also passes on the
            // connection factory and config.
            GetTableInfo();
            // Fills the Insert entries of the column and parameter caches that InsertSql reads.
            GetFmtColumns(SqlOperate.Insert);
            GetFmtValues(SqlOperate.Insert);

            // Throws if no column is left once Key, IncrementKey and UpdateIgnore columns are
            // removed.
            GetFmtUpdateEntityColumnConditions();

            GetFmtWhereConditions(SqlOperate.Insert);

            InsertSql();
            InsertSqlWhitMaxId();

            // Throws unless there is exactly one Key column or, failing that, exactly one
            // IncrementKey column, so the constructor requires such a model.
            KeyIdName();

            FindById();
            FindByIds();
            UpdateByEntity();
            
            DelById();
            DelByIds();
        }
        #endregion
        #region 私有方法
        /// <summary>
        /// Loaded once from TableTypeDefine's cache; for sharded tables the shard operation gets
        /// this instance's connection factory and config before the info is used.
        /// </summary>
        private TableInfo CurTableInfo
        {
            get
            {
                if (tableInfo == null)
                {
                    tableInfo = TableTypeDefine.GetCacheTableInfo(type);
                    if (tableInfo.IsTableSharding)
                    {
                        tableInfo.ShadingOperate.ConnectFunc = _connFunc;
                        tableInfo.ShadingOperate.DataBaseInfo = _config;
                    }
                }
                return tableInfo;
            }
        }

        private List<ColumnInfo> GetAllUsedColumns
        {
            get
            {
                if (getAllUsedColumns == null)
                {
                    List<PropertyInfo> pros = TableTypeDefine.GetCacheAllPropertyInfos(type);
                }
                return getAllUsedColumns;
            }
        }

        /// <summary>
        /// The column name comes from the attribute when set and otherwise falls back to the
        /// property name; PropertyName always keeps the property name, which the parameter names
        /// are built from.
        /// </summary>
        private ColumnInfo GetColumnByColumnAttr(ColumnAttribute curAttr, PropertyInfo pro)
        {
            ColumnInfo column = new ColumnInfo();
            column.ColumnName = string.IsNullOrEmpty(curAttr.ColumnName) ? pro.Name : curAttr.ColumnName;
            column.PropertyName = pro.Name;
            column.ColumnType = pro.PropertyType;
            return column;
        }

        private ColumnInfo GetColumnByProInfo(PropertyInfo pro)
        {
            ColumnInfo column = new ColumnInfo();
            column.ColumnName = pro.Name;
            column.PropertyName = pro.Name;
            column.ColumnType = pro.PropertyType;
            return column;
        }

        #region 获取Column
        /// <summary>
        /// Null until the first GetColumnNames call, then the list of every mapped property.
        /// </summary>
        List<ColumnInfo> columnInfos { get; set; } = null;

        private List<ColumnInfo> GetColumnNames()
        {
            if (columnInfos == null)
            {
                var pros = TableTypeDefine.GetCacheAllPropertyInfos(type);
                columnInfos = new List<ColumnInfo>();
                // A null property list leaves an empty list, which is cached all the same.
                if (pros != null)
                {
                    foreach (PropertyInfo pro in pros)
                    {
                        // Any attribute derived from ColumnAttribute counts, including Key,
                        // IncrementKey, UpdateIgnore and Ignore, so those can also supply a custom
                        // ColumnName; only the first such attribute is used.
                        var columAttr = pro.GetCustomAttributes().FirstOrDefault(p => (p is ColumnAttribute));
                        if (columAttr != null)
                        {
                            ColumnInfo columnInfo = GetColumnByColumnAttr(columAttr as ColumnAttribute, pro);
                            columnInfos.Add(columnInfo);
                        }
                        else
                        {
                            ColumnInfo columnInfo = GetColumnByProInfo(pro);
                            columnInfos.Add(columnInfo);
                        }
                    }
                }
            }
            return columnInfos;
        }
        #endregion

        #region 获取KeyColumn

        List<ColumnInfo> keyColumnInfos { get; set; } = null;

        /// <summary>
        /// 获取属性，Key标识的属性
        /// </summary>
        /// <returns></returns>
        private List<ColumnInfo> GetKeyColumnNames()
        {
            if (keyColumnInfos == null)
            {
                // Only properties from the logical key cache are looked at, and each must itself
                // carry KeyAttribute to be kept.
                var pros = TableTypeDefine.GetCacheLogicalKeyInfos(type);
                keyColumnInfos = new List<ColumnInfo>();
                if (pros != null)
                {
                    foreach (PropertyInfo pro in pros)
                    {
                        var columAttr = pro.GetCustomAttributes().FirstOrDefault(p => (p is KeyAttribute));
                        if (columAttr != null)
                        {
                            ColumnInfo columnInfo = GetColumnByColumnAttr(columAttr as ColumnAttribute, pro);
                            keyColumnInfos.Add(columnInfo);
                        }
                    }
                }
            }
            return keyColumnInfos;
        }
        #endregion

        #region 获取IncrementKeyColumn
        List<ColumnInfo> incrementKeyColumnInfos { get; set; } = null;
        /// <summary>
        /// 主键自增列
        /// </summary>
        /// <returns></returns>
        private List<ColumnInfo> GetIncrementKeyColumnNames()
        {
            if (incrementKeyColumnInfos == null)
            {
                var pros = TableTypeDefine.GetCacheIncrementKeyInfos(type);
                incrementKeyColumnInfos = new List<ColumnInfo>();
                if (pros != null)
                {
                    foreach (PropertyInfo pro in pros)
                    {
                        // As with Key columns, a property from the cache without
                        // IncrementKeyAttribute is skipped.
                        var columAttr = pro.GetCustomAttributes().FirstOrDefault(p => (p is IncrementKeyAttribute));
                        if (columAttr != null)
                        {
                            ColumnInfo columnInfo = GetColumnByColumnAttr(columAttr as ColumnAttribute, pro);
                            incrementKeyColumnInfos.Add(columnInfo);
                        }
                    }
                }
            }
            return incrementKeyColumnInfos;
        }
        #endregion

        #region 忽略更新列
        List<ColumnInfo> ignoreUpdateColumnInfos { get; set; } = null;
        /// <summary>
        /// 忽略修改的列
        /// </summary>
        /// <returns></returns>
        private List<ColumnInfo> GetIgnoreUpdateColumnNames()
        {
            if (ignoreUpdateColumnInfos == null)
            {
                var pros = TableTypeDefine.GetCacheIgnoreUpdateInfos(type);
                ignoreUpdateColumnInfos = new List<ColumnInfo>();
                if (pros != null)
                {
                    foreach (PropertyInfo pro in pros)
                    {
                        var columAttr = pro.GetCustomAttributes().FirstOrDefault(p => (p is UpdateIgnoreAttribute));
                        if (columAttr != null)
                        {
                            ColumnInfo columnInfo = GetColumnByColumnAttr(columAttr as ColumnAttribute, pro);
                            ignoreUpdateColumnInfos.Add(columnInfo);
                        }
                    }
                }
            }
            return ignoreUpdateColumnInfos;
        }
        #endregion
        public override TableInfo GetTableInfo()
        {
            return CurTableInfo;
        }
        public string GetTableName()
        {
            return CurTableInfo.TableName;
        }

        /// <summary>
        /// 判断指定列是否需要转移
        /// </summary>
        /// <param name="columnInfo"></param>
        /// <param name="kickColumns"></param>
        /// <returns></returns>
        bool isNotContain(ColumnInfo columnInfo, List<ColumnInfo>[] kickColumns)
        {
            // Names are compared with ordinal equality, so columns that differ only in case are
            // not treated as the same; the first list with a match ends the search.
            foreach (var kickCol in kickColumns)
            {
                if (kickCol.Any(p => p.ColumnName == columnInfo.ColumnName))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 获取提出的列数据
        /// </summary>
        /// <param name="allColumns"></param>
        /// <param name="kickColumns"></param>
        /// <returns></returns>
        List<ColumnInfo> GetKickedData(List<ColumnInfo> allColumns, params List<ColumnInfo>[] kickColumns)
        {
            // Filtering returns a new list, so the cached full column list is never changed; a
            // null input is returned as it came.
            if (allColumns != null)
            {
                if (kickColumns != null)
                {
                    List<ColumnInfo> cols = new List<ColumnInfo>();
                    foreach (var item in allColumns)
                    {
                        if (isNotContain(item, kickColumns))
                        {
                            cols.Add(item);
                        }
                    }
                    return cols;
                }
            }
            return allColumns;
        }
        private string GetAllFmtColumns()
        {
            // Built once from all mapped columns with keyword quoting, e.g. Id,Name,`Values`.
            if (string.IsNullOrEmpty(strAllColumns))
            {
                var cols = GetColumnNames();
                strAllColumns = CombineSelectColumns(cols);
            }
            return strAllColumns;
        }
        public override string GetFmtColumns(SqlOperate operate)
        {
            if (dictColumns == null)
            {
                dictColumns = new Dictionary<SqlOperate, string>();
            }
            // Example: columns Id (IncrementKey), Name and Values give "Name,`Values`" for Insert
            // and "Id,Name,`Values`" for Select, and the result is stored per operation.
            if (!dictColumns.ContainsKey(operate))
            {
                var allCols = GetColumnNames();
                switch (operate)
                {
                    case SqlOperate.Insert:
                        //插入自增列，排除掉
                        var incKeyCols = GetIncrementKeyColumnNames();
                        // Only the local variable is reassigned, because GetKickedData returns a
                        // new list.
                        allCols = GetKickedData(allCols, incKeyCols);
                        break;
                    case SqlOperate.Select:
                        break;
                    default:
                        break;
                }
                string strValue = this.CombineSelectColumns(allCols);
                dictColumns[operate] = strValue;
                return strValue;
            }
            return dictColumns[operate];
        }

        private string CombineSelectColumns(List<ColumnInfo> columns)
        {
            // An empty column list gives an empty string here, whereas the value list fails in
            // that case.
            return string.Join(",", columns.Select(p => GetColumnName(p.ColumnName)).ToArray());
            
        }
        public override string GetFmtValues(SqlOperate operate)
        {
            if (dictValueColumns == null)
            {
                dictValueColumns = new Dictionary<SqlOperate, string>();
            }
            // Parameters are named after the property, not the column, and are never quoted:
            // properties Id (IncrementKey), Name and Values give "@Name,@Values" for Insert.
            if (!dictValueColumns.ContainsKey(operate))
            {
                var cols = GetColumnNames();
                switch (operate)
                {
                    case SqlOperate.Insert:
                        //插入自增列，排除掉
                        var incKeyCols = GetIncrementKeyColumnNames();
                        cols = GetKickedData(cols, incKeyCols);
                        break;
                }
                string val = CombineValueColumns(cols);
                dictValueColumns[operate] = val;
                return val;
            }
            else
            {
                return dictValueColumns[operate];
            }
        }
        #region 组合sql相关

        /// <summary>
        /// //_name,
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private string GetColumnsValueItemCombineFmt(string columnName, bool isValueItem = true, bool isValue = true, bool isContainSymbol = true)
        {
            string strData = "";
            // isValueItem keeps keyword names unquoted, since a parameter name after @ needs no
            // backticks.
            var columnNewName = GetColumnName(columnName, isValueItem);
            if (isValue)
            {
                strData = "@" + columnNewName + (isContainSymbol ? "," : "");
            }
            else
            {
                strData = "@" + columnNewName + (isContainSymbol ? "," : "");
            }
            return strData;
        }

        private string GetColumnName(string columName, bool isVal = false)
        {
            // Example: "Values" becomes `Values` as a column name but stays Values when isVal is
            // true, that is, as a parameter name.
            if (strSqlDefault.Contains(columName.ToLower()) && !isVal)
            {
                return "`" + columName + "`";
            }
            else
            {
                return columName;
            }
        }

        /// <summary>
        /// UserName = @UserName,
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private string GetColumnsContitionFmt(string columnName, bool isValue = true, bool isContainSymbol = true)
        {
            string strData = "";
            // The left side is the quoted column name and the parameter reuses the unquoted column
            // name, not the property name, e.g. Set gives "`Set` = @Set,".
            var columnOldName = GetColumnName(columnName, false);
            var columnNewName = GetColumnName(columnName, true);
            if (isValue)
            {
                strData = columnOldName + " = @" + columnNewName + (isContainSymbol ? "," : "");
            }
            else
            {
                strData = columnOldName + " = @" + columnNewName + (isContainSymbol ? "," : "");
            }
            return strData;
        }

        private string CombineValueColumns(List<ColumnInfo> columns)
        {
            string strSql = "";
            foreach (var col in columns)
            {
                if (col.ColumnType.IsValueType)
                {
                    strSql += this.GetColumnsValueItemCombineFmt(col.PropertyName, isValue: true);
                }
                else
                {
                    strSql += this.GetColumnsValueItemCombineFmt(col.PropertyName, isValue: false);
                }
            }
            // Drops the last comma; with no columns the length is 0 and Substring throws, so
            // Insert needs at least one column that is not an increment column.
            strSql = strSql.Substring(0, strSql.Length - 1);
            return strSql;
        }

        string UpdateConditions { get; set; }

        public override string GetFmtUpdateEntityColumnConditions()
        {
            List<ColumnInfo> cols = GetColumnNames();
            List<ColumnInfo> keyCols = GetKeyColumnNames();
            var incKeyCols = GetIncrementKeyColumnNames();
            var ignoreCols = GetIgnoreUpdateColumnNames();
            // Key, IncrementKey and UpdateIgnore columns are removed by column name before the SET
            // list is built.
            cols = GetKickedData(cols, keyCols, incKeyCols, ignoreCols);

            string strSql = "";
            foreach (var col in cols)
            {
                // Example: property UserName mapped to column user_name gives "user_name =
                // @UserName", and the pairs are joined with commas.
                strSql += GetColumnName(col.ColumnName) + " = @" + col.PropertyName + ",";
            }
            // Throws ArgumentOutOfRangeException when no column is left, and Init calls this
            // method, so such a model cannot be constructed.
            strSql = strSql.Substring(0, strSql.Length - 1);
            // Stored only for reading; each call works the text out again.
            UpdateConditions = strSql;
            return UpdateConditions;
        }

        public string GetLogicalDelColumnCondtion(ICollection<string> cusColumns)
        {
            // Example: LogicalDelColumn "status" and cusColumns {"UpdateTime"} give "status =
            // @status,UpdateTime = @UpdateTime". Parameters take the column names, an empty
            // collection gives only the status pair, and cusColumns must not be null.
            string strSql = this.GetColumnsContitionFmt(CurTableInfo.LogicalDelColumn);
            foreach (var col in cusColumns)
            {
                strSql += this.GetColumnsContitionFmt(col, false);
            }
            strSql = strSql.Substring(0, strSql.Length - 1);
            return strSql;
        }


        public override string GetFmtWhereConditions(SqlOperate operate)
        {
            return "";
        }


        /// <summary>
        /// WHERE clause built from all Key columns joined with AND, or from the increment
        /// columns when no Key exists.
        /// </summary>
        private string GetKeyConditon()
        {
            // Example: Key columns TenantId and Code give "TenantId = @TenantId AND Code = @Code";
            // with neither Key nor IncrementKey columns the string stays empty and the
            // five-character trim throws.
            var cols = GetKeyColumnNames();
            if (cols == null || cols.Count == 0)
            {
                cols = GetIncrementKeyColumnNames();
            }
            string strSql = "";
            foreach (var col in cols)
            {
                strSql += GetColumnName(col.ColumnName) + " = @" + col.PropertyName + " AND ";
            }
            strSql = strSql.Substring(0, strSql.Length - 5);
            return strSql;
        }

        private string GetKeyIdConditon()
        {
            // Key columns are used only when there is exactly one; two Key columns plus one
            // IncrementKey column select the increment column, and any other mix throws.
            var cols = GetKeyColumnNames();
            if (cols == null || cols.Count != 1)
            {
                var incKeyCols = GetIncrementKeyColumnNames();
                if (incKeyCols != null && incKeyCols.Count == 1)
                {
                    cols = incKeyCols;
                }
                else
                {
                    throw new Exception("没找到KeyId或者KeyId不为1！");
                }
            }
            string strSql = "";
            var col = cols.First();
            if (col.ColumnType.IsValueType)
            {
                // Gives e.g. "Id = @Id" with no trailing comma; the parameter is named after the
                // column, so callers pass the value under the column name.
                strSql += this.GetColumnsContitionFmt(col.ColumnName, true, false);
            }
            else
            {
                strSql += this.GetColumnsContitionFmt(col.ColumnName, false, false);
            }
            return strSql;
        }
        #endregion
        #endregion

        #region Sql相关
        string insertSql = "";
        public override string InsertSql()
        {
            // Sharded tables rebuild the text on each call from the current TableName, while
            // others build it once. The table token carries its own leading space, so the result
            // reads "insert users(...)".
            if (CurTableInfo.IsTableSharding || string.IsNullOrEmpty(insertSql))
            {
                insertSql = SqlFormatInfoInstance.InsertSql
               .Replace(SqlFormatInfoInstance.TableName, GetTableName())
               .Replace(SqlFormatInfoInstance.Columns, GetFmtColumns(SqlOperate.Insert))
               .Replace(SqlFormatInfoInstance.Values, GetFmtValues(SqlOperate.Insert));
            }
            return insertSql;
        }

        string insertSqlWithMax = "";
        public override string InsertSqlWhitMaxId()
        {
            if (CurTableInfo.IsTableSharding  || string.IsNullOrEmpty(insertSqlWithMax))
            {
                // Same as InsertSql, but uses the template that also selects the generated id
                // after the insert.
                insertSqlWithMax = SqlFormatInfoInstance.InsertSqlWithMaxId
                        .Replace(SqlFormatInfoInstance.TableName, GetTableName())
                        .Replace(SqlFormatInfoInstance.Columns, GetFmtColumns(SqlOperate.Insert))
                        .Replace(SqlFormatInfoInstance.Values, GetFmtValues(SqlOperate.Insert));
            }
            return insertSqlWithMax;
        }
        /// <summary>
        /// Same selection as GetKeyIdConditon, but returns the column name instead of a condition.
        /// </summary>
        public override string KeyIdName()
        {
            var col = GetKeyColumnNames();
            if (col == null || col.Count != 1)
            {
                var incKeyCols = GetIncrementKeyColumnNames();
                if (incKeyCols != null && incKeyCols.Count == 1)
                {
                    col = incKeyCols;
                }
                else
                {
                    throw new Exception("没找到KeyId或者KeyId不为1！");
                }
            }
           return col.First().ColumnName;
        }
        public override string FindById()
        {
            if (CurTableInfo.IsTableSharding || string.IsNullOrEmpty(findByIdSql))
            {
                // Uses the one-column id condition, so the single Key or IncrementKey column rule
                // must hold.
                findByIdSql = SqlFormatInfoInstance.SelectSql
                          .Replace(SqlFormatInfoInstance.TableName, GetTableName())
                          .Replace(SqlFormatInfoInstance.Columns, GetAllFmtColumns())
                          .Replace(SqlFormatInfoInstance.WhereConditions, GetKeyIdConditon());
            }
            return findByIdSql;

        }

        public override string FindByIds()
        {
            if (CurTableInfo.IsTableSharding || string.IsNullOrEmpty(findByIdsSql))
            {
                // Uses the condition over all Key columns joined with AND (or over the increment
                // columns), unlike FindById.
                findByIdsSql = SqlFormatInfoInstance.SelectSql
                          .Replace(SqlFormatInfoInstance.TableName, GetTableName())
                          .Replace(SqlFormatInfoInstance.Columns, GetAllFmtColumns())
                          .Replace(SqlFormatInfoInstance.WhereConditions, GetKeyConditon());
            }
            return findByIdsSql;
        }

        public override string FindByConditions(string whereSql)
        {
            if (CurTableInfo.IsTableSharding || string.IsNullOrEmpty(findByConditions))
            {
                // The cached template keeps the WHERE token, and each call puts whereSql into a
                // fresh copy, so the cache never holds a finished query.
                findByConditions = SqlFormatInfoInstance.SelectSql
                                          .Replace(SqlFormatInfoInstance.TableName, GetTableName())
                                          .Replace(SqlFormatInfoInstance.Columns, GetAllFmtColumns());

            }
            // whereSql goes after the template's fixed Where keyword, so it must be a bare
            // condition without WHERE.
            return findByConditions
                                .Replace(SqlFormatInfoInstance.WhereConditions, whereSql);
        }

        public override string FindCountByConditions(string whereSql)
        {
            if (CurTableInfo.IsTableSharding || string.IsNullOrEmpty(findCountByConditions))
            {
                // Same pattern as FindByConditions, with Count(1) in place of the column list.
                findCountByConditions = SqlFormatInfoInstance.SelectSql
                                          .Replace(SqlFormatInfoInstance.TableName, GetTableName())
                                          .Replace(SqlFormatInfoInstance.Columns, "Count(1)");
            }
            return findCountByConditions
                                .Replace(SqlFormatInfoInstance.WhereConditions, whereSql);
        }

        public override string UpdateByEntity()
        {
            if (CurTableInfo.IsTableSharding || string.IsNullOrEmpty(updateByEntity))
            {
                // Example: columns Name and Age with increment key Id and no Key column give
                // "update users set Name = @Name,Age = @Age where Id = @Id".
                updateByEntity = SqlFormatInfoInstance.UpdateSql
                                    .Replace(SqlFormatInfoInstance.TableName, GetTableName())
                                    .Replace(SqlFormatInfoInstance.ColumnConditions, GetFmtUpdateEntityColumnConditions())
                                    .Replace(SqlFormatInfoInstance.WhereConditions, GetKeyConditon());
            }
            return updateByEntity;
        }

        /// <summary>
        /// The text is rebuilt on every call, so the extra column set always follows cusColumns.
        /// </summary>
        public override string LogicalDelById(ICollection<string> cusColumns)
        {

            // The SET part comes from GetLogicalDelColumnCondtion, whose parameters are named
            // after columns, and the WHERE part is the one-column id condition.
            logicalDelIdSql = SqlFormatInfoInstance.UpdateSql
                                .Replace(SqlFormatInfoInstance.TableName, GetTableName())
                                .Replace(SqlFormatInfoInstance.ColumnConditions, GetLogicalDelColumnCondtion(cusColumns))
                                .Replace(SqlFormatInfoInstance.WhereConditions, GetKeyIdConditon());
            return logicalDelIdSql;
        }
        public override string LogicalDelByIds(ICollection<string> cusColumns)
        {
            // Same as LogicalDelById, but with the condition over all keys.
            logicalDelIdsSql = SqlFormatInfoInstance.UpdateSql
                                .Replace(SqlFormatInfoInstance.TableName, GetTableName())
                                .Replace(SqlFormatInfoInstance.ColumnConditions, GetLogicalDelColumnCondtion(cusColumns))
                                .Replace(SqlFormatInfoInstance.WhereConditions, GetKeyConditon());
            return logicalDelIdsSql;
        }

        public void GetSelect()
        {

        }
        public override string DelById()
        {
            if (CurTableInfo.IsTableSharding || string.IsNullOrEmpty(deleteByIdSql))
            {
                // Uses the one-column id condition, while DelByIds below uses the condition over
                // all keys.
                deleteByIdSql = SqlFormatInfoInstance.DeleteSql
                                          .Replace(SqlFormatInfoInstance.TableName, GetTableName())
                                          .Replace(SqlFormatInfoInstance.WhereConditions, GetKeyIdConditon());
            }
            return deleteByIdSql;
        }

        public override string DelByIds()
        {
            if (CurTableInfo.IsTableSharding || string.IsNullOrEmpty(deleteByIdsSql))
            {
                deleteByIdsSql = SqlFormatInfoInstance.DeleteSql
                                          .Replace(SqlFormatInfoInstance.TableName, GetTableName())
                                          .Replace(SqlFormatInfoInstance.WhereConditions, GetKeyConditon());
            }
            return deleteByIdsSql;
        }

        void SetLogicalDelColumnDefaulValue(T enti)
        {
            if (_setLogicalAct == null)
            {
                // Built once and reused: a lambda that assigns the constant LogicalDelValue to the
                // property whose name equals LogicalDelColumn.
                ParameterExpression p = Expression.Parameter(type);
                // This matches the property name, not a mapped column name, so the logical-delete
                // column must have the same name as its property.
                var pro = TableTypeDefine.GetCacheAllPropertyInfos(type).Find(x => x.Name == CurTableInfo.LogicalDelColumn);
                if (pro == null)
                    throw new Exception("实体不包含逻辑删除字段:" + CurTableInfo.LogicalDelColumn);
                // The constant takes the runtime type of LogicalDelValue (int for the default 0),
                // and Expression.Assign throws if the property type cannot take that type, e.g. a
                // byte property.
                var c = Expression.Constant(CurTableInfo.LogicalDelValue);
                var m = Expression.Property(p, pro);
                var bin = Expression.Assign(m, c);
                var lambal = Expression.Lambda<Action<T>>(bin, p);
                _setLogicalAct = lambal.Compile();
            }
            _setLogicalAct(enti);
        }
        public override object SetLogicalDelObjValue(object obj)
        {
            // A value of another type makes the cast throw; a null is returned as it came, without
            // calling the setter.
            T enti = (T)obj;
            if (enti != null)
            {
                SetLogicalDelColumnDefaulValue(enti);
            }
            return obj;
        }
        #endregion
    }
}
