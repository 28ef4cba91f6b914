/*
 * Reads ERP master and transaction tables over the first connection string from RepositoryBase and
 * maps the rows onto the Data classes with Dapper. Every method follows one pattern. It opens a
 * fresh connection and builds a TOP-limited SELECT whose column aliases match the target class. It
 * adds a >= date filter only when the date argument is non-empty, sorts by CREATE_DATE then
 * MODI_DATE, and runs the query. Calls share no state and need no particular order. Each
 * connection is closed when its method returns, so Dispose has nothing to release.
 */
using Dapper;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Dapper.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Evnerix.Middlelayer.Dapper.LannoNia
{
    public class ErpRepository:RepositoryBase
    {
        public ErpRepository()
        {
           
        }

        #region mqerp 工单获取

        /// <summary>
        /// Passing the last CreateDate received returns the next rows in date order. Because the
        /// filter is &gt;=, rows sharing that date come back again, so a consumer must tolerate
        /// duplicates. With an empty or null createDate, the first 1000 rows of the whole table are
        /// returned.
        /// </summary>
        public IEnumerable<NorredexErpWoType> GetNorredexErpWoType( string createDate)
        {
            using (var conn = GetDbConnection())
            {
                string sql =
                    $"SELECT TOP 1000 RTRIM(MQ001) as Code,RTRIM(MQ002) as Name ,RTRIM(CREATE_DATE) CreateDate,RTRIM(MODI_DATE) as ModifyDate " +
                    $"FROM CMSMQ";
                    // RTRIM turns the column into text, so this is a string comparison. createDate
                    // must use the column's own text format for >= to follow time order.
                    if (!string.IsNullOrEmpty(createDate))
                {
                    sql = sql + " WHERE RTRIM(CREATE_DATE)>=@createDate";
                }
                sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                // Dapper's Query buffers all rows by default, so the result is complete before the
                // using block closes the connection. An unbuffered query here would be read after
                // the connection is gone.
                return conn.Query<NorredexErpWoType>(sql, new { createDate });
            }
        }
        /// <summary>
        /// modify picks between two feeds, each capped at 1500 rows: false filters on creation date
        /// and true filters on modification date. Each branch reads only its own date argument.
        /// </summary>
        public IEnumerable<NorredexErpWo> GetNorredexErpWoInfo(string createDate,string modifyDate,bool modify=false)
        {
            using (var conn = GetDbConnection())
            {
                if (modify)
                {
                    string sql = $"SELECT TOP 1500 RTRIM(TA001) AS WoType,RTRIM(TA002) as Wo,RTRIM(TA015) as ExpectQty,RTRIM(TA006) as ProductCode," +
                                 $"RTRIM(TA034) as ProductName,RTRIM(TA035) as Spc,RTRIM(TA007) AS Unit, RTRIM(TA009) as ExpectDate,CREATOR as userid,RTRIM(CREATE_DATE) as CreateDate,RTRIM(MODI_DATE) as ModifyDate " +
                                 $"FROM MOCTA ";
                    if (!string.IsNullOrEmpty(modifyDate))
                    {
                        // The MODI_DATE > CREATE_DATE guard sits inside the if. With an empty
                        // modifyDate the modify branch therefore drops it and returns the same
                        // first 1500 rows as the create branch with an empty createDate.
                        sql = sql + " WHERE MODI_DATE > CREATE_DATE and RTRIM(MODI_DATE)>=@modifyDate";
                    }
                    // Sorting stays on CREATE_DATE first even in the modify branch. When more than
                    // 1500 rows qualify, the oldest-created rows are returned, not the most
                    // recently modified ones.
                    sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                    return conn.Query<NorredexErpWo>(sql, new { modifyDate });
                }
                else
                {
                    string sql = $"SELECT TOP 1500 RTRIM(TA001) AS WoType,RTRIM(TA002) as Wo,RTRIM(TA015) as ExpectQty,RTRIM(TA006) as ProductCode," +
                                 $"RTRIM(TA034) as ProductName,RTRIM(TA035) as Spc,RTRIM(TA007) AS Unit, RTRIM(TA009) as ExpectDate,CREATOR as userid,RTRIM(CREATE_DATE) as CreateDate,RTRIM(MODI_DATE) as ModifyDate " +
                                 $"FROM MOCTA ";
                    if (!string.IsNullOrEmpty(createDate))
                    {
                        sql = sql + " WHERE RTRIM(CREATE_DATE)>=@createDate";
                    }
                    sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                    return conn.Query<NorredexErpWo>(sql, new { createDate });
                }
            }
        }

        /// <summary>
        /// Applies the same two-mode scheme as GetNorredexErpWoInfo to PSMMC and maps the rows onto
        /// NorredexErpWoSn. The notes there on an empty modifyDate and on ordering hold here too.
        /// </summary>
        public IEnumerable<NorredexErpWoSn> GetNorredexErpWoSns(string createDate, string modifyDate,bool modify=false)
        {
            using (var conn = GetDbConnection())
            {
                if (modify)
                {
                    string sql = $" SELECT TOP 1500 RTRIM(MC001) as WoType, RTRIM(MC002) as Wo,RTRIM(MC004) AS Sn,RTRIM(CREATE_DATE) as CreateDate,RTRIM(MODI_DATE) as ModifyDate" +
                                 $" FROM PSMMC";
                    if (!string.IsNullOrEmpty(modifyDate))
                    {
                        sql = sql + " WHERE MODI_DATE > CREATE_DATE and RTRIM(MODI_DATE)>=@modifyDate";
                    }
                    sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                    return conn.Query<NorredexErpWoSn>(sql, new { modifyDate });
                }
                else
                {
                    string sql = $" SELECT TOP 1500 RTRIM(MC001) as WoType, RTRIM(MC002) as Wo,RTRIM(MC004) AS Sn,RTRIM(CREATE_DATE) as CreateDate,RTRIM(MODI_DATE) as ModifyDate" +
                                 $" FROM PSMMC";
                    if (!string.IsNullOrEmpty(createDate))
                    {
                        sql = sql + " WHERE RTRIM(CREATE_DATE)>=@createDate";
                    }
                    sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                    return conn.Query<NorredexErpWoSn>(sql, new { createDate });
                }
            }
        }

        #endregion

        #region 物料品項表

        public IEnumerable<NorredexErpMaterialType> GetNorredexMaterialType(string createDate,string modifyDate)
        {
            using (var conn = GetDbConnection())
            {
                string sql = $"SELECT TOP 1000 MA001 parentid ,MA002 tcode,MA003 name,RTRIM(CREATE_DATE) as CreateDate,RTRIM(MODI_DATE) as ModifyDate " +
                             $" FROM INVMA ";
                if (!string.IsNullOrEmpty(createDate))
                {
                    // Unlike the work-order queries, the column is compared without RTRIM, and the
                    // selected codes are not trimmed, so any trailing padding in MA001 to MA003
                    // reaches the strings unchanged.
                    sql = sql + " WHERE CREATE_DATE>=@createDate";
                }
                sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                return  conn.Query<NorredexErpMaterialType>(sql, new { createDate });
            }
        }

        #endregion

        #region 物料基本信息

        /// <summary>
        /// Follows the same pattern for INVMB, capped at 1000 rows. MB005 is read into the int
        /// typeid, so a value that cannot become an int makes Dapper throw and no rows are
        /// returned.
        /// </summary>
        public IEnumerable<MeteErpMaterial> GetMeteMaterial(string createDate, string modifyDate)
        {
            using (var conn = GetDbConnection())
            {
                string sql = $"SELECT TOP 1000 MB002 name,MB001 pn,MB003 spec ,MB005 typeid ,RTRIM(CREATE_DATE) as CreateDate,RTRIM(MODI_DATE) as ModifyDate " +
                             $" from INVMB ";
                if (!string.IsNullOrEmpty(createDate))
                {
                    sql = sql + " WHERE CREATE_DATE>=@createDate";
                }
                sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                return conn.Query<MeteErpMaterial>(sql, new { createDate });
            }
        }
        #endregion
        
        #region 获取部门
        /// <summary>
        /// Follows the same pattern for CMSME into MeteErpSection; ME001 feeds the int role_id, so
        /// its values must convert to int.
        /// </summary>
        public IEnumerable<MeteErpSection> GetNorredexErpSection( string createDate, string modifyDate)
        {
            using (var conn = GetDbConnection())
            {
                string sql = $"SELECT  TOP 1000 ME001 role_id ,ME002 title ,RTRIM(CREATE_DATE) as CreateDate,RTRIM(MODI_DATE) as ModifyDate " +
                             $" FROM CMSME ";
                if (!string.IsNullOrEmpty(createDate))
                {
                    sql = sql + " WHERE CREATE_DATE>=@createDate";
                }
                sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                return conn.Query<MeteErpSection>(sql, new { createDate });
            }
        }
        #endregion

        #region 获取工序
        /// <summary>
        /// Follows the same pattern for CMSMJ into MeteErpUseGroup; MJ001 feeds the int role_id, so
        /// its values must convert to int.
        /// </summary>
        public IEnumerable<MeteErpUseGroup> GetNorredexErpUseGroup( string createDate, string modifyDate)
        {
            using (var conn = GetDbConnection())
            {
                string sql = $"SELECT TOP 1000 MJ001 role_id,MJ002 title ,RTRIM(CREATE_DATE) as CreateDate,RTRIM(MODI_DATE) as ModifyDate " +
                             $" FROM CMSMJ ";
                if (!string.IsNullOrEmpty(createDate))
                {
                    sql = sql + " WHERE CREATE_DATE>=@createDate";
                }
                sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                return conn.Query<MeteErpUseGroup>(sql, new { createDate });
            }
        }

        #endregion

        #region 人员基本信息
        /// <summary>
        /// Follows the same pattern for CMSMV into MeteErpUser; sectionid and sex are int
        /// properties fed from MV004 and MV007.
        /// </summary>
        public IEnumerable<MeteErpUser> GetMeteUser(string createDate, string modifyDate)
        {
            using (var conn = GetDbConnection())
            {
                string sql = $"select TOP 1000 MV002 name,MV001 work_code,MV004 sectionid,MV016 mobile ,MV007 sex,RTRIM(CREATE_DATE) as CreateDate,RTRIM(MODI_DATE) as ModifyDate " +
                             $" from CMSMV ";
                if (!string.IsNullOrEmpty(createDate))
                {
                    sql = sql + " WHERE CREATE_DATE>=@createDate";
                }
                sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                return conn.Query<MeteErpUser>(sql, new { createDate });
            }
        }
        #endregion

        #region 批次记录
        /// <summary>
        /// Follows the same pattern for MOCTE, but CREATE_DATE and MODI_DATE are selected without
        /// RTRIM, unlike the other methods, so they reach NorredexErpBatch untrimmed.
        /// </summary>
        public IEnumerable<NorredexErpBatch> GetBatchrRecord(string createDate, string modifyDate)
        {
            using (var conn = GetDbConnection())
            {
                string sql = $"SELECT TOP 1000 TE011 as WoType,TE012 as Wo,TE004 as Pn,TE005 AS Qty,TE010 as Batch," +
                             $"TE017 as Pname,TE018 as Type,CREATE_DATE as CreateDate,MODI_DATE as ModifyDate " +
                             $"FROM MOCTE";
                if (!string.IsNullOrEmpty(createDate))
                {
                    sql = sql + " WHERE CREATE_DATE>=@createDate";
                }
                sql = sql + $" ORDER BY CREATE_DATE ,MODI_DATE ASC;";
                return conn.Query<NorredexErpBatch>(sql, new { createDate });
            }
        }
        #endregion


        /// <summary>
        /// Connections are opened and closed inside each query method, so the repository holds
        /// nothing to release.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
