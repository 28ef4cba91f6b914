/*
 * Reads TMS_ProgramList rows changed at or after a given moment, oldest change first, on a
 * connection that is closed after the rows are buffered. Short column names are aliased onto
 * ToolProgramList properties.
 */
using Dapper;
using Evnerix.Middlelayer.Dapper.ResultData;
using System;
using System.Collections.Generic;
namespace Evnerix.Middlelayer.Dapper
{
   public class ToolPragramListRepository : DapperRepositoryBase
    {
        public ToolPragramListRepository(int companyId,int projectId) : base(companyId, projectId)
        {
        }

        public IEnumerable<ToolProgramList> GetRunningPrograms(DateTime sdate)
        {
            // A 24-hour, zero-padded format, so the value compares as a datetime literal.
            var queryDate = sdate.ToString("yyyy-MM-dd HH:mm:ss");
            var whereSql = "WHERE 1=1";
            whereSql = whereSql + " AND ChangeTime >= '" + queryDate + "' ";
            try
            {
                using (var conn = GetDbConnection())
                {
                    var orderSql = $@"SELECT id, mn as MachineId,pn as ProgramNo,spn as SubProgramNo,spindle as SpindleName,tn as ToolName,ChangeTime FROM TMS_ProgramList
                                        {whereSql} ORDER BY ChangeTime";

                    return conn.Query<ToolProgramList>(orderSql);
                }
            }
            catch
            {
                // A bare throw rethrows the exception with its stack trace unchanged.
                throw;
            }
        }

        public override void Dispose()
        {
        }
    }



}
