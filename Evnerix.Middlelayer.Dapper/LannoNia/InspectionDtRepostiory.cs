/*
 * Reads inspection tables over RepositoryBase's second connection string using select *, so the
 * Data classes fill from whatever columns share their property names. Each method adds a
 * CreateTime >= filter only for a non-empty date, sorts oldest first and logs the SQL text. It
 * then returns Dapper's buffered rows before the connection closes.
 */
using System.Collections.Generic;
using Dapper;
using Evnerix.Middlelayer.Dapper.Data;
using Evnerix.Middlelayer.Log;

namespace Evnerix.Middlelayer.Dapper.LannoNia
{
    public class InspectionDtRepostiory:RepositoryBase
    {
        public InspectionDtRepostiory()
        {
            
        }
        public IEnumerable<MeteDatil> GetMeteCircuits(string CreateDate)
        {
            using (var conn = GetDbConnection2())
            {
                string sql = $"select * from CircuitBoardData";
                if (!string.IsNullOrEmpty(CreateDate))
                {
                    sql = sql + " WHERE CreateTime>=@CreateDate";
                }
                sql = sql + $" ORDER BY CreateTime "+ " ASC;";
                // The logged text shows @CreateDate rather than its value, because the date
                // travels as a parameter.
                Logger.WriteLineInfo("CircuitBoardData is  start" + sql);
                return conn.Query<MeteDatil>(sql, new { CreateDate });
            }
        }
        public IEnumerable<MeteHeadDetail> GetHeadTrace(string CreateDate)
        {
            using (var conn = GetDbConnection2())
            {
                string sql = $"select * from MeterHeadData";
                if (!string.IsNullOrEmpty(CreateDate))
                {
                    sql = sql + " WHERE CreateTime>=@CreateDate";
                }
                sql = sql + $" ORDER BY CreateTime " + " ASC;";
                Logger.WriteLineInfo("MeterHeadData is  start" + sql);
                return conn.Query<MeteHeadDetail>(sql, new { CreateDate });
            }
        }
        public IEnumerable<MeteSum> GetMeteSums(string CreateDate)
        {
            using (var conn = GetDbConnection2())
            {
                // Unlike the other two queries, this one is capped at 320 rows. A caller passing
                // the last Createtime it saw therefore reads the table in pages, with rows sharing
                // that time repeated.
                string sql = $"SELECT TOP 320 * from InspectionDetial";
                if (!string.IsNullOrEmpty(CreateDate))
                {
                    sql = sql + " WHERE Createtime>=@CreateDate";
                }
                sql = sql + $" ORDER BY Createtime " + " ASC;";
                Logger.WriteLineInfo("InspectionDetial is  start" + sql);
                return conn.Query<MeteSum>(sql, new { CreateDate });
            }
        }
        public override void Dispose()
        {
        }
    }
}
