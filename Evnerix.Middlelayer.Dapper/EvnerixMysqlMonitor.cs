/*
 * Opens one MySQL connection using the DbConnection value from the DbSetting configuration section
 * and logs whether it succeeded. When that value is missing or empty, it returns without
 * connecting or logging. Every exception is caught and logged, so a failed check never reaches the
 * caller.
 */
using MySql.Data.MySqlClient;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Common.Log;
using Evnerix.Middlelayer.Log;
using System;

namespace Evnerix.Middlelayer.Dapper
{
    public class EvnerixMysqlMonitor
    {
        public static void CheckRunning()
        {
            var connectionString = ConfigManager.GetValue("DbSetting", "DbConnection", string.Empty);

            if (!string.IsNullOrEmpty(connectionString))
            {
                MySqlConnection con = null;
                try
                {
                    con = new MySqlConnection(connectionString);
                    con.Open();
                    Logger.WriteLineInfo("monitor: mysql service is running.");
                }
                catch (Exception e)
                {
                    Logger.WriteLineError("monitor: connect mysql db failed, error:" + e?.ToString());
                }
                finally
                {
                    // con is still null when the constructor throws on a malformed connection
                    // string, so the null-conditional calls skip cleanup instead of raising a
                    // second exception.
                    con?.Close();
                    con?.Dispose();
                }
            }
        }
    }
}
