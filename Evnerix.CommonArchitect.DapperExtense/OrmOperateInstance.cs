/*
 * Runs entity-level insert, update, delete, logical-delete, query, count and paging operations
 * through Dapper, turning a generic entity type into SQL via the SqlDataEnti that SqlDataContext
 * returns for that type. Each public method opens its own connection from CreateInstance inside a
 * using block, builds the SQL and parameters, hands both with _isWriteSqlAsync to
 * ZuseDbContext.RunStrOutSqlInfo, then executes; no connection or transaction is shared between
 * calls. Writes always request the connection with isMaster true, while reads forward the caller's
 * nullable isWriteDb. Specification-based reads share one flow: where clause or default where,
 * FindByConditions, ordering, then paging.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
namespace Evnerix.CommonArchitect.DapperExtense
{
    public class OrmOperateInstance : IOrmOperate, IDisposable
    {
        /// <summary>
        /// 创建IDBConnection实例的委托方法
        /// </summary>
        public CreateSqlConnect CreateInstance { get; set; }
        /// <summary>
        /// 是否在控制台打印sql
        /// </summary>
        public bool _isWriteSqlAsync = true;


        /// <summary>
        /// Leaves CreateInstance null, so it has to be assigned before any operation runs, since
        /// every method calls CreateInstance.GetConnect.
        /// </summary>
        public OrmOperateInstance()
        {

        }
        public OrmOperateInstance(bool isWriteSqlAsync=true)
        {
            _isWriteSqlAsync = isWriteSqlAsync;
        }
        public OrmOperateInstance(CreateSqlConnect createInstance)
        {
            this.CreateInstance = createInstance;
        }
        /// <summary>
        /// Chains to the bool constructor to set the flag first, then stores the connection
        /// factory.
        /// </summary>
        public OrmOperateInstance(CreateSqlConnect createInstance,bool isWriteSqlAsync = true) : this(isWriteSqlAsync)
        {
            this.CreateInstance = createInstance;
        }

        /// <summary>
        /// Binds id under the name KeyIdName returns; the result is true when Execute reports at
        /// least one affected row.
        /// </summary>
        public bool DeleteById<T>(object id)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.DelById();
                DynamicParameters param = new DynamicParameters();
                param.Add(sqlDataEnti.KeyIdName(), id);
                ZuseDbContext.RunStrOutSqlInfo(sql, param, _isWriteSqlAsync);
                int i = dbConnect.Execute(sql, param);
                return i > 0;
            }
        }

        /// <summary>
        /// The entity itself is the Dapper parameter object, so its properties are bound by name to
        /// the placeholders in the DelByIds SQL.
        /// </summary>
        public bool DeleteEntity<T>(T entity)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.DelByIds();
                ZuseDbContext.RunStrOutSqlInfo(sql, entity, _isWriteSqlAsync);
                return dbConnect.Execute(sql, entity) > 0;
            }
        }

        /// <summary>
        /// Builds a select from the specification's where, sort and optional paging, and returns
        /// every matching row as a list.
        /// </summary>
        public IList<T> GetEntities<T>(ISpecification specification,bool? isWriteDb)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: isWriteDb))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = specification.WhereSql();
                IDictionary<string, object> whereDicts = specification.WhereParams();
                // With no where SQL from the specification, both the SQL and the parameters come
                // from a default SqlWhereExtend, so any WhereParams the specification returned are
                // discarded.
                if (string.IsNullOrEmpty(sql))
                {
                    SqlWhereExtend sqlWhereExtend = SqlWhereExtend.CreateSqlWhereExtend();
                    sql = sqlWhereExtend.WhereSql;
                    whereDicts = sqlWhereExtend.DictParams;
                }
                // Order matters: conditions are wrapped into the select first, ORDER BY is
                // appended to that, and paging is applied last to the ordered query.
                sql = sqlDataEnti.FindByConditions(sql);
                sql = sqlDataEnti.SqlFormatInfoInstance.AddOrderby(sql, specification.SortSql());
                // Unlike GetPageContents, no defaults are filled in here, so when PagingInfos is
                // set both PageIndex and PageSize need values for .Value to succeed.
                if (specification.PagingInfos != null)
                {
                    sql =sqlDataEnti.SqlFormatInfoInstance.AddPages(sql, specification.PagingInfos.PageIndex.Value, specification.PagingInfos.PageSize.Value, specification.PagingInfos.IsCurToInfinity);
                }
             
                DynamicParameters param = Dict2Params(whereDicts);
                //写入查询的sql语句
                ZuseDbContext.RunStrOutSqlInfo(sql, param, _isWriteSqlAsync);
                // ToList materializes the rows while the connection is still open, before the
                // using block disposes it.
                IEnumerable<T> queryList = dbConnect.Query<T>(sql, param);
                return queryList.ToList();
            }

        }

        /// <summary>
        /// A null or empty dictionary yields an empty DynamicParameters, so callers can always pass
        /// the result straight to Dapper.
        /// </summary>
        private DynamicParameters Dict2Params(IDictionary<string, object> dict)
        {
            DynamicParameters param = new DynamicParameters();
            if (dict != null && dict.Count > 0)
            {
                foreach (var item in dict)
                {
                    param.Add(item.Key, item.Value);
                }
            }
            return param;
        }



        /// <summary>
        /// QueryFirstOrDefault already returns default(T) when there are no rows; an
        /// InvalidOperationException from the query is also turned into default(T), so callers see
        /// both cases the same way.
        /// </summary>
        private T QueryFirstExt<T>(IDbConnection dbConnect,string sql,object param)
        {
            T t;
            try
            {
                t = dbConnect.QueryFirstOrDefault<T>(sql, param);
            }
            catch (InvalidOperationException)
            {
                t = default(T);
            }

           return t;
        }



        /// <summary>
        /// Same where-clause flow as the specification overload of GetEntities, without paging;
        /// returns the first row in SortSql order, or default(T) when none matches.
        /// </summary>
        public T GetEntity<T>(ISpecification specification, bool? isWriteDb)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: isWriteDb))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = specification.WhereSql();
                IDictionary<string, object> whereDicts = specification.WhereParams();
                if (string.IsNullOrEmpty(sql))
                {
                    SqlWhereExtend sqlWhereExtend = SqlWhereExtend.CreateSqlWhereExtend();
                    sql = sqlWhereExtend.WhereSql;
                    whereDicts = sqlWhereExtend.DictParams;
                }
                sql = sqlDataEnti.FindByConditions(sql);
                sql = sqlDataEnti.SqlFormatInfoInstance.AddOrderby(sql, specification.SortSql());
                DynamicParameters param = Dict2Params(whereDicts);
                ZuseDbContext.RunStrOutSqlInfo(sql, param, _isWriteSqlAsync);
                //只取第一个值，如果有多个，只取第一个值
                return QueryFirstExt<T>(dbConnect, sql, param);
            }

        }

        /// <summary>
        /// Looks up one row by primary key, binding id under the KeyIdName parameter name; returns
        /// default(T) when no row matches.
        /// </summary>
        public T GetEntityById<T>(object id, bool? isWriteDb)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: isWriteDb))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.FindById();
                DynamicParameters param = new DynamicParameters();
                param.Add(sqlDataEnti.KeyIdName(), id);
                ZuseDbContext.RunStrOutSqlInfo(sql, param, _isWriteSqlAsync);
                return QueryFirstExt<T>(dbConnect, sql, param);
            }
        }

        /// <summary>
        /// enti serves only as the parameter object whose key properties select the row; the result
        /// is a newly mapped object or default(T), never enti itself.
        /// </summary>
        public T GetEntityByIds<T>(T enti, bool? isWriteDb)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: isWriteDb))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.FindByIds();
                ZuseDbContext.RunStrOutSqlInfo(sql, enti, _isWriteSqlAsync);
                return QueryFirstExt<T>(dbConnect, sql, enti);
            }
        }

        public bool InsertEntity<T>(T entity)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.InsertSql();
                ZuseDbContext.RunStrOutSqlInfo(sql, entity, _isWriteSqlAsync);
                return dbConnect.Execute(sql, entity) > 0;
            }
        }

        /// <summary>
        /// Dapper runs the command once per list element and sums the affected rows, so true means
        /// at least one insert affected a row, not all of them; an empty list gives 0 and false.
        /// </summary>
        public bool InsertEntities<T>(List<T> entities)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.InsertSql();
                ZuseDbContext.RunStrOutSqlInfo(sql, entities, _isWriteSqlAsync);
                int result = dbConnect.Execute(sql, entities);
                return result > 0;
               
            }
        }

        /// <summary>
        /// The SQL is built from the keys of DictLogicalDelParam, and those same keys are then
        /// bound to each ICustomParam.GetValue() result evaluated at call time, next to the key id
        /// and the logical-delete column value.
        /// </summary>
        public bool LogicalDeleteById<T>(object id)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                ConcurrentDictionary<string, ICustomParam> dictCtomParam = ZuseDbContext.DictLogicalDelParam;
                string sql = sqlDataEnti.LogicalDelById(dictCtomParam.Keys);
                DynamicParameters param = new DynamicParameters();
                param.Add(sqlDataEnti.KeyIdName(), id);
                // Binds the table's configured logical-delete value under the logical-delete
                // column's name.
                param.Add(sqlDataEnti.GetTableInfo().LogicalDelColumn, sqlDataEnti.GetTableInfo().LogicalDelValue);
                if (dictCtomParam != null && dictCtomParam.Count > 0)
                {
                    foreach (var item in dictCtomParam)
                    {
                        param.Add(item.Key, item.Value.GetValue());
                    }
                }
                ZuseDbContext.RunStrOutSqlInfo(sql, param, _isWriteSqlAsync);
                int i = dbConnect.Execute(sql, param);
                return i > 0;
            }
        }

        /// <summary>
        /// Custom column names come from DictLogicalCustomDelParam, whose values are not bound
        /// here; SetLogicalDelObjValue is called on the entity before logging and executing, so the
        /// entity's own properties supply the values, and its return value is not used.
        /// </summary>
        public bool LogicalDeleteEntity<T>(T enti)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.LogicalDelByIds(ZuseDbContext.DictLogicalCustomDelParam.Keys);
                sqlDataEnti.SetLogicalDelObjValue(enti);
                ZuseDbContext.RunStrOutSqlInfo(sql, enti, _isWriteSqlAsync);
                int i = dbConnect.Execute(sql, enti);
                return i > 0;
            }
        }

        public bool UpdateEntity<T>(T entity)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.UpdateByEntity();
                ZuseDbContext.RunStrOutSqlInfo(sql, entity, _isWriteSqlAsync);
                int result = dbConnect.Execute(sql, entity);
                return result > 0;
            }
        }
        /// <summary>
        /// Runs the caller's SQL text as-is with no parameters and maps every row to T.
        /// </summary>
        public IList<T> GetEntities<T>(string sql,bool? isWriteDb)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: isWriteDb))
            {
                
                //写入查询的sql语句
                ZuseDbContext.RunStrOutSqlInfo(sql,null, _isWriteSqlAsync);
                IEnumerable<T> queryList = dbConnect.Query<T>(sql);
                return queryList.ToList();
            }
        }

        /// <summary>
        /// Returns the affected-row count Dapper's Execute reports for the raw SQL.
        /// </summary>
        public int SqlCommand(string sql,bool? isWriteDb)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: isWriteDb))
            {

                //写入查询的sql语句
                ZuseDbContext.RunStrOutSqlInfo(sql, null, _isWriteSqlAsync);
                return dbConnect.Execute(sql);
            }
        }

        /// <summary>
        /// ExecuteScalar returns the first column of the first row, converted to T.
        /// </summary>
        public T SqlCommand<T>(string sql, bool? isWriteDb)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: isWriteDb))
            {

                //写入查询的sql语句
                ZuseDbContext.RunStrOutSqlInfo(sql, null, _isWriteSqlAsync);
                return dbConnect.ExecuteScalar<T>(sql);
            }
        }

        /// <summary>
        /// Runs a count query first and fetches the page only when the requested page can hold
        /// rows, so an empty or out-of-range page costs one round trip.
        /// </summary>
        public PageContent<T> GetPageContents<T>(ISpecification specification, bool? isWriteDb)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: isWriteDb))
            {
                PageContent<T> pg = new PageContent<T>();
                // Fills in paging defaults on the caller's own specification object, so those
                // values stay on it after the call.
                InitSpecificationPageInfos(specification);
                pg.PageSize = specification.PagingInfos.PageSize.Value;
                pg.PageIndex = specification.PagingInfos.PageIndex.Value;
                pg.IsCurToInfinity = specification.PagingInfos.IsCurToInfinity;
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = specification.WhereSql();
                IDictionary<string, object> whereDicts = specification.WhereParams();
                if (string.IsNullOrEmpty(sql))
                {
                    SqlWhereExtend sqlWhereExtend = SqlWhereExtend.CreateSqlWhereExtend();
                    sql = sqlWhereExtend.WhereSql;
                    whereDicts = sqlWhereExtend.DictParams;
                }
                string pageSql = sqlDataEnti.FindCountByConditions(sql);
                DynamicParameters param = Dict2Params(whereDicts);
                ZuseDbContext.RunStrOutSqlInfo(pageSql, param, _isWriteSqlAsync);
                // The count reuses the same where SQL and parameters as the page query that
                // follows.
                pg.TotalCount = dbConnect.ExecuteScalar<int>(pageSql, param);
              
                // With zero matches the result carries only the paging settings and a TotalCount
                // of 0, and no page query is run.
                if (pg.TotalCount<=0)
                {
                    return pg;
                }
                // Example with TotalCount 45 and PageSize 20: PageIndex 3 gives 40, below 45, so
                // the query runs; PageIndex 4 gives 60, so it returns without setting ContentList.
                if (pg.TotalCount<=(pg.PageIndex-1)*pg.PageSize)
                {
                    return pg;
                }

                pageSql = sqlDataEnti.FindByConditions(sql);
                pageSql = sqlDataEnti.SqlFormatInfoInstance.AddOrderby(pageSql, specification.SortSql());
                pageSql = sqlDataEnti.SqlFormatInfoInstance.AddPages(pageSql, pg.PageIndex, pg.PageSize, pg.IsCurToInfinity);
                ZuseDbContext.RunStrOutSqlInfo(pageSql, param, _isWriteSqlAsync);
                IEnumerable<T> queryList = dbConnect.Query<T>(pageSql, param);
                pg.ContentList = queryList.ToList();

                return pg;
            }

        }

        /// <summary>
        /// Returns the scalar from the count SQL built over the specification's where clause, or
        /// over the default where when the specification gives none.
        /// </summary>
        public int GetCounts<T>(ISpecification specification, bool? isWriteDb)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: isWriteDb))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = specification.WhereSql();
                IDictionary<string, object> whereDicts = specification.WhereParams();
                if (string.IsNullOrEmpty(sql))
                {
                    SqlWhereExtend sqlWhereExtend = SqlWhereExtend.CreateSqlWhereExtend();
                    sql = sqlWhereExtend.WhereSql;
                    whereDicts = sqlWhereExtend.DictParams;
                }
                sql = sqlDataEnti.FindCountByConditions(sql);
                DynamicParameters param = Dict2Params(whereDicts);
                ZuseDbContext.RunStrOutSqlInfo(sql, param, _isWriteSqlAsync);

                var totalCount = dbConnect.ExecuteScalar<int>(sql, param);
                return totalCount;
            }
        }

        /// <summary>
        /// Replaces a missing PagingInfos through CreatePagingEnti(20, 1), then resets a
        /// non-positive PageIndex to 1 and a non-positive PageSize to 20.
        /// </summary>
        private void InitSpecificationPageInfos(ISpecification specification)
        {
            if (specification.PagingInfos == null)
            {
                specification.PagingInfos = SearchPagination.CreatePagingEnti(20, 1);
            }
            if (specification.PagingInfos.PageIndex <= 0)
            {
                specification.PagingInfos.PageIndex = 1;
            }

            if (specification.PagingInfos.PageSize <= 0)
            {
                specification.PagingInfos.PageSize = 20;
            }
        }

        /// <summary>
        /// The where clause and its parameters are built from the column-to-value dictionary; no
        /// ordering or paging is applied.
        /// </summary>
        public IList<T> GetEntities<T>(IDictionary<string, object> sqlColumns, bool? isWriteDb)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: isWriteDb))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
             
                SqlWhereExtend sqlWhereExtend = SqlWhereExtend.CreateSqlWhereExtend(sqlColumns);
                string sql = sqlWhereExtend.WhereSql;
                IDictionary<string, object> whereDicts = sqlWhereExtend.DictParams;

                sql = sqlDataEnti.FindByConditions(sql);
                DynamicParameters param = Dict2Params(whereDicts);
                ZuseDbContext.RunStrOutSqlInfo(sql, param, _isWriteSqlAsync);
                IEnumerable<T> queryList = dbConnect.Query<T>(sql, param);
                return queryList.ToList();
            }

        }

        /// <summary>
        /// Executes once per list element; true when the summed affected-row count is above zero,
        /// so an empty list returns false.
        /// </summary>
        public bool UpdateEntities<T>(IList<T> entities)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.UpdateByEntity();
                ZuseDbContext.RunStrOutSqlInfo(sql, entities, _isWriteSqlAsync);
                int result = dbConnect.Execute(sql, entities);
                return result > 0;
            }
        }

        /// <summary>
        /// Same per-element execution as UpdateEntities, binding each entity's properties to the
        /// DelByIds SQL.
        /// </summary>
        public bool DeleteEntities<T>(IList<T> entities)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.DelByIds();
                ZuseDbContext.RunStrOutSqlInfo(sql, entities, _isWriteSqlAsync);
                int result = dbConnect.Execute(sql, entities);
                return result > 0;
            }
        }

        /// <summary>
        /// Returns the first column of the first row produced by the InsertSqlWhitMaxId SQL, read
        /// as an int.
        /// </summary>
        public int InsertEntityWithMaxId<T>(T entity)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.InsertSqlWhitMaxId();
                ZuseDbContext.RunStrOutSqlInfo(sql, entity, _isWriteSqlAsync);
                return dbConnect.ExecuteScalar<int>(sql, entity);
            }
        }

        /// <summary>
        /// Same as the int overload, but reads the scalar as U, for keys of another type.
        /// </summary>
        public U InsertEntityWithMaxId<T, U>(T entity)
        {
            using (IDbConnection dbConnect = CreateInstance.GetConnect(isMaster: true))
            {
                SqlDataEnti sqlDataEnti = SqlDataContext.GetSqlDataEnti<T>(CreateInstance.cqrsConfig, CreateInstance.connFunc);
                string sql = sqlDataEnti.InsertSqlWhitMaxId();
                ZuseDbContext.RunStrOutSqlInfo(sql, entity, _isWriteSqlAsync);
                return dbConnect.ExecuteScalar<U>(sql, entity);
            }
        }
        /// <summary>
        /// Disposes and clears CreateInstance, so this object must not run further operations
        /// unless CreateInstance is assigned again; a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.CreateInstance != null)
            {
                this.CreateInstance.Dispose();
                this.CreateInstance = null;
            }
        }
    }


}
