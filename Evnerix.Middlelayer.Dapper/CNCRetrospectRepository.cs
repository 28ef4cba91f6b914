/*
 * Reads traceability rows from RET_Retrospect for one machine and serial number, and the newest
 * row of the complete table, each over its own connection to the project database.
 */
using Dapper;
using Evnerix.Middlelayer.Dapper.Data;
using System.Collections.Generic;
using System.Data;

namespace Evnerix.Middlelayer.Dapper
{
    public class CNCRetrospectRepository : DapperRepositoryBase
    {
        public CNCRetrospectRepository(int companyId, int projectId) : base(companyId, projectId)
        {
        }

        public IEnumerable<CNCRetrospect> GetCNCRetrospect(int machineId,string sn)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                string strSql = string.Format("SELECT id,MachineID,CycleCounter,Pn,Spn,Fro,Sro,Sn,SpindleID,ToolNum,DataTime,UpdateTime from RET_Retrospect where MachineID={0} and Sn=@sn",machineId);
                // The machine id is formatted into the SQL text, while sn goes as a Dapper
                // parameter. Dapper's default buffered Query reads all rows before the connection
                // is disposed.
                return conn.Query<CNCRetrospect>(strSql, new { sn });
            }
        }

        public IEnumerable<Complate> GetlastRecord()
        {
            using (IDbConnection conn = GetDbConnection())
            {
                string strSql = string.Format("SELECT  id,t,barcode FROM complete ORDER BY id DESC LIMIT 1");
                // ORDER BY id DESC LIMIT 1 yields at most the row with the highest id; an empty
                // table gives an empty sequence.
                return conn.Query<Complate>(strSql);
            }
        }

        public override void Dispose()
        {
        }
    }
}
