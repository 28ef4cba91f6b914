/*
 * Reads and writes tool-alarm rows in KM_LocationAlarm, and also reads alarm record data and slice
 * periods, through Dapper on a new connection per call that a using block closes. The filtered and
 * paged queries build the same condition: status not zero, alarm_time between the start and end
 * values inclusive, machine_id in the list from MergerCondition, and an alarm grade unless the
 * grade is 0. Paging runs a LIMIT query and a separate count over that condition, and stores the
 * total on the caller's Pagination object. Rows map onto result types by column name or alias.
 */
using Dapper;
using Evnerix.Middlelayer.Dapper.Data;
using Evnerix.Middlelayer.Dapper.ResultData;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Dapper
{
    public class ToolAlarmRepository : DapperRepositoryBase
    {
        public ToolAlarmRepository(int companyId, int projectId) : base(companyId, projectId)
        {
        }

        /// <summary>
        /// Dapper's Query buffers by default, so all rows are read before the using block disposes
        /// the connection.
        /// </summary>
        public IEnumerable<ToolAlarmStatis> GetToolAlarm(List<int> machineId, long startTime, long endTime, int alarmGrade)
        {
            var data = MergerCondition(machineId);
            string whereSql = "WHERE status!=0";
            whereSql += string.Format(" AND alarm_time >= '{0}' AND alarm_time <= '{1}' AND machine_id in ({2})", startTime, endTime, data);
            // A grade of 0 means no grade filter, so every grade is returned.
            if (alarmGrade != 0)
            {
                whereSql += string.Format(" and alarm_grade='{0}'", alarmGrade);
            }
            using (var conn = GetDbConnection())
            {
                // The aliases MachineID and alarmtime let Dapper fill properties whose names
                // differ from the column names.
                var sql = $@"SELECT id,machine_id as MachineID, spindle_name,cutter_location_name,program_no,alarm_grade,error_msg,alarm_time as alarmtime,used_life,status,tool_state FROM KM_LocationAlarm 
                                        {whereSql} ORDER BY machine_id";
                return conn.Query<ToolAlarmStatis>(sql);
            }
        }
        public KeyValuePair<Pagination, IList<ToolAlarmResult>> GetPagedToolAlarm(Pagination pagin, List<int> machineId, long startTime, long endTime, int alarmGrade)
        {
            var data = MergerCondition(machineId);
            string whereSql = "WHERE status!=0";
            whereSql += string.Format(" AND alarm_time >= '{0}' AND alarm_time <= '{1}' AND machine_id in ({2})", startTime, endTime, data);
            if (alarmGrade != 0)
            {
                whereSql += string.Format(" and alarm_grade='{0}'", alarmGrade);
            }
            // CurrentPageIndex is 1-based: page 3 with PageSize 20 gives (3-1)*20 = 40, so LIMIT
            // 40,20 returns rows 41 to 60.
            int pageStart = (pagin.CurrentPageIndex - 1) * pagin.PageSize;
            using (var conn = GetDbConnection())
            {
                // Rows come newest first. The table name comes from KM_LocationAlarmTb, while the
                // count query names KM_LocationAlarm directly.
                var orderSql = string.Format("SELECT id,machine_id,spindle_name,cutter_location_name,program_no,alarm_time,alarm_time as alarmtime,error_msg,alarm_grade,used_life,record_type,tool_state FROM {0} \r\n                                     {1} ORDER BY alarm_time DESC   LIMIT {2},{3}", KM_LocationAlarmTb, whereSql, pageStart, pagin.PageSize);
                var result = conn.Query<ToolAlarmResult>(orderSql);
                var countSql = $@"SELECT count(*) FROM KM_LocationAlarm 
                                     {whereSql}";
                // The count reuses whereSql without LIMIT, so it is the total across all pages.
                // SingleOrDefault gives 0 if no row comes back.
                pagin.TotalItemCount = conn.Query<int>(countSql).SingleOrDefault();

                // The same Pagination instance is returned as the key, now holding TotalItemCount.
                return new KeyValuePair<Pagination, IList<ToolAlarmResult>>(pagin, result.ToList());
            }
        }
        /// <summary>
        /// Gives the default, null for a class, when no row has this id.
        /// </summary>
        public ToolAlarmResult GetToolAlarmObj(int id)
        {
            var whereSql = string.Format("WHERE id={0}", id);
            using (var conn = GetDbConnection())
            {
                var orderSql = $@"SELECT id,machine_id,spindle_name,cutter_location_name,program_no,alarm_time,alarm_time as alarmtime,error_msg,alarm_grade,used_life,status,tool_state FROM KM_LocationAlarm 
                                     {whereSql} ORDER BY alarm_time DESC ";
                var result = conn.Query<ToolAlarmResult>(orderSql);

                return result.ToList().FirstOrDefault();
            }
        }
        /// <summary>
        /// Text fields go in as Dapper parameters, while the machine and the exact alarm_time are
        /// formatted into the SQL. If several rows match, the first row in alarm_time order is
        /// returned.
        /// </summary>
        public ToolAlarmResult GetToolAlarmObj(int machine, string spindle, string tool, string pn, long time)
        {
            var whereSql = string.Format("WHERE machine_id={0} and spindle_name=@spindle and cutter_location_name=@tool and program_no=@pn and alarm_time={1}", machine, time);
            using (var conn = GetDbConnection())
            {
                var orderSql = $@"SELECT id,machine_id,spindle_name,cutter_location_name,program_no,alarm_time,alarm_time as alarmtime,error_msg,alarm_grade,used_life,status,tool_state FROM KM_LocationAlarm 
                                     {whereSql} ORDER BY alarm_time DESC ";
                var result = conn.Query<ToolAlarmResult>(orderSql, new { spindle, tool, pn });

                return result.ToList().FirstOrDefault();
            }
        }
        /// <summary>
        /// record_state is written to the record_type column. Returns true when at least one row
        /// changed.
        /// </summary>
        public bool UpdateToolAlarm(int id, int record_state, int tool_state)
        {
            var sql = $@"UPDATE KM_LocationAlarm SET record_type={record_state} ,tool_state={tool_state} WHERE id={id}";
            using (var conn = GetDbConnection())
            {
                var result = conn.Execute(sql);
                return result > 0;
            }
        }
        /// <summary>
        /// project_id comes from the projectId argument, not from the constructor's value. Returns
        /// true when the insert affects a row.
        /// </summary>
        public bool InsertToolAlarm(int projectId, int machine, string spindle, string tool, string pn, int time, string msg, int record_type, int tool_state)
        {
            var sql = $@"INSERT INTO KM_LocationAlarm(project_id,machine_id,spindle_name,cutter_location_name,program_no,alarm_time,error_msg,record_type,tool_state)VALUES({projectId},{machine},@spindle,@tool,@pn,{time},@msg,{record_type},{tool_state})";
            using (var conn = GetDbConnection())
            {
                var result = conn.Execute(sql, new { spindle, tool, pn, msg });
                return result > 0;
            }
        }
        public IEnumerable<ToolAlarmRecordData> AlarmLogFailurePhoto(int mid, int spindleId, int toolId, string program, int timeStamp)
        {
            // whereSql ends with its own ORDER BY, so it must stay the last part added to the
            // query.
            var whereSql = string.Format("WHERE machineID={0} AND spindleID = '{1}' AND  toolNum= '{2}' AND alarmTime='{3}' ORDER BY alarmTime DESC ", mid, spindleId, toolId, timeStamp);
            using (var conn = GetDbConnection())
            {
                var orderSql = @"select companyID,projectID,machineID,spindleID,programNum,toolNum,alarmTime,cycle_counter,alarmType,BLX_step_number,BLX_LL,BLX_UL,BLX_ult_LL,BLX_signal,Trend_time,Trend_feature,Trend_feature_out,Trend_feature_in,";
                orderSql += "Trend_feature_max,Trend_feature_max_out,Trend_feature_max_in,Trend_UL,Trend_max_UL,Trend_avg,Trend_max_avg,Trend_huandao from KM_AlarmRecordData " + whereSql;
                var result = conn.Query<ToolAlarmRecordData>(orderSql);

                return result;
            }
        }

        /// <summary>
        /// Returns the start and end of the most recently updated slice period whose STATUS is not
        /// 1, or null when there is none.
        /// </summary>
        public SlicePeriod GetSlicePeriod(string program, int machineId)
        {
            var whereSql = string.Format("WHERE STATUS != 1 AND programNum = @program AND machineID = {0} ORDER BY updatetime DESC LIMIT 1", machineId);

            using (var conn = GetDbConnection())
            {
                var sql = $"SELECT starttime,endtime FROM TMS_SlicePeriod {whereSql}";
                var configList = conn.Query<SlicePeriod>(sql, new { program });
                return configList.FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds a quoted, comma-separated list for an IN clause. For example, [3, 7] gives
        /// "'3','7'". The last element gets no trailing comma; an empty list gives NULL.
        /// </summary>
        private string MergerCondition(List<int> data)
        {
            var inList = string.Empty;
            for (int i = 0; i < data.Count; i++)
            {
                if (i != data.Count - 1)
                {
                    inList += "'" + data[i] + "'" + ",";
                }
                else
                {
                    inList += "'" + data[i] + "'";
                }
            }

            // An empty list gives "NULL", so "in (NULL)" matches no machine instead of failing.
            return inList == string.Empty ? "NULL" : inList;
        }

        /// <summary>
        /// Does nothing, because each method disposes its own connection.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
