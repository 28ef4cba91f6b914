/*
 * Stores and reads fence alarm records (LocationAlarm) in the project database. Every method opens
 * a connection from the base class for each call, catches any exception, logs its message and
 * reports failure as false or an empty list, so callers never receive a database error. Records
 * are updated either by work order or by row id. An alarm counts as open when trigger is 0 and its
 * work order is empty; GetAbnormalData fetches those for a given pid.
 */
namespace Evnerix.Middlelayer.Dapper
{
    using global::Dapper;
    using Evnerix.Middlelayer.Common.Log;
    using Evnerix.Middlelayer.Log;
    using Evnerix.Middlelayer.Dapper.ResultData;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// 设备围栏报警
    /// </summary>
    public class LocationAlarmRepository : DapperRepositoryBase
    {
        public LocationAlarmRepository(int companyId, int projectId)
            : base(companyId, projectId)
        {
        }
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>  
        public bool InsertLocationAlarm(LocationAlarm model)
        {
            bool res = false;
            string sqlString = string.Empty;
            sqlString = "INSERT INTO `evnerix_location_alarm`( `sectionID`, `machine`, `type`, `exception`, `parameter`, `rule`, `abnormal_time`, `trigger`, `status`, `start_time`, `end_time`, `workOrderId`, `pid`) " +
                          "VALUES ( @sectionID, @machine, @type, @exception, @parameter, @rule, @abnormal_time, @trigger, @status, @start_time, @end_time, @workOrderId, @pid);";

            // The statement text is logged at error level before every attempt, whether it later
            // succeeds or not; parameter values are not part of the logged text.
            Logger.WriteLineError("InsertLocationAlarm sql:"+ sqlString);
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // Dapper binds each property of the anonymous object to the @ placeholder of
                    // the same name, so the property names here must match the placeholders in the
                    // statement.
                    var result = conn.Execute(sqlString, new
                    {
                        model.sectionID,
                        model.machine,
                        model.type,
                        model.exception,
                        model.parameter,
                        model.rule,
                        model.abnormal_time,
                        model.trigger,
                        model.status,
                        start_time = model.start_time.ToString("yyyy-MM-dd HH:mm:ss"),
                        end_time = model.end_time.ToString("yyyy-MM-dd HH:mm:ss"),
                        model.workOrderId,
                        model.pid
                    });
                    // Zero affected rows and a caught exception both leave res false, so a caller
                    // cannot tell them apart.
                    if (result > 0)
                    {
                        res = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the exception is swallowed and the method returns
                // false.
                Logger.WriteLineError("InsertLocationAlarm failed"+ex.Message);
            }
           
            return res;

        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>  
        public bool UpdateLocationAlarmByOrder(LocationAlarm model)
        {
            bool res = false;
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // workOrderId is both a SET value and the match key, so every row with that
                    // work order receives the same values. abnormal_time, exception, parameter and
                    // rule are not written. With an empty work order, every alarm that has no work
                    // order yet is rewritten.
                    string sqlString = string.Format("UPDATE `{0}` SET `sectionID` = @sectionID, `machine` = @machine, `type` = @type, `trigger` = @trigger, `status` = @status, `start_time` = @start_time, `end_time` = @end_time, `workOrderId` = @workOrderId, `pid` = @pid WHERE `workOrderId` = @workOrderId;",
                     LocationAlarmTb);
                    var result = conn.Execute(sqlString, new
                    {
                        model.sectionID,
                        model.machine,
                        model.type,
                        model.trigger,
                        model.status,
                        start_time = model.start_time.ToString("yyyy-MM-dd HH:mm:ss"),
                        end_time = model.end_time.ToString("yyyy-MM-dd HH:mm:ss"),
                        model.workOrderId,
                        model.pid
                    });
                    if (result > 0)
                    {
                        res = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(ex.Message);
            }

            return res;

        }

        public bool UpdateLocationAlarmById(LocationAlarm model)
        {
            bool res = false;
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // Writes the same columns as the work-order update but matches on id, so this
                    // is the update that can move a row to a different workOrderId.
                    string sqlString = string.Format("UPDATE `{0}` SET `sectionID` = @sectionID, `machine` = @machine, `type` = @type, `trigger` = @trigger, `status` = @status, `start_time` = @start_time, `end_time` = @end_time, `workOrderId` = @workOrderId, `pid` = @pid WHERE `id` = @id;",
                     LocationAlarmTb);
                    var result = conn.Execute(sqlString, new
                    {
                        model.sectionID,
                        model.machine,
                        model.type,
                        model.trigger,
                        model.status,
                        start_time = model.start_time.ToString("yyyy-MM-dd HH:mm:ss"),
                        end_time = model.end_time.ToString("yyyy-MM-dd HH:mm:ss"),
                        model.workOrderId,
                        model.pid,
                        model.id
                    });
                    if (result > 0)
                    {
                        res = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(ex.Message);
            }

            return res;

        }
        /// <summary>
        ///  获取围栏报警未闭合数据
        /// </summary>
        /// <returns></returns>
        public List<LocationAlarm> GetAbnormalData(int pid)
        {
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // Open alarms are those with trigger 0 and an empty workOrderId. pid is
                    // formatted into the text as a quoted literal rather than bound as a
                    // parameter.
                    string sqlString = string.Format(@"SELECT * from {0} WHERE `trigger`=0 AND `workOrderId`='' AND `pid`='{1}';", LocationAlarmTb, pid);
                    // ToList buffers every row before the using block disposes the connection.
                    return conn.Query<LocationAlarm>(sqlString, buffered: true).ToList();
                }

            }
            catch (Exception ex)
            {

                Logger.WriteLineError(ex.Message);
                // An error returns an empty list, which looks the same as having no open alarms.
                return new List<LocationAlarm>();
            }
        }

        /// <summary>
        ///  按工单获取围栏报警数据
        /// </summary>
        /// <returns></returns>
        public List<LocationAlarm> GetAbnormalDataByOrder(int pid, string work_order)
        {
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // work_order is bound as a parameter, while pid is formatted into the text, as
                    // in GetAbnormalData.
                    string sqlString = string.Format(@"SELECT * from {0} WHERE `workOrderId`=@work_order AND `pid`='{1}';", LocationAlarmTb, pid);
                    return conn.Query<LocationAlarm>(sqlString, new { work_order }, buffered: true).ToList();
                }

            }
            catch (Exception ex)
            {

                Logger.WriteLineError(ex.Message);
                return new List<LocationAlarm>();
            }
        }

        /// <summary>
        /// 删除 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteLocationAlarm(int id)
        {
            bool res = false;
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // The table name is written directly here instead of through LocationAlarmTb
                    // as in the update and select methods. An id with no matching row affects 0
                    // rows and returns false.
                    string sqlString = $"DELETE FROM evnerix_location_alarm WHERE id = '{id}';";
                    var result = conn.Execute(sqlString);
                    if (result > 0)
                    {
                        res = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(ex.Message);
            }

            return res;

        }
        /// <summary>
        /// Each method disposes its own connection, so there is nothing to release here.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
