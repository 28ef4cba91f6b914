/*
 * Holds the process-wide list of CQRS database configurations. The list is loaded lazily from the
 * "CqrsSqlConfig" section on first read, and the setter replaces it. If loading yields null, the
 * next read tries again.
 */
using Evnerix.CommonArchitect.DapperExtense;
using Evnerix.CommonUtil;
using System.Collections.Generic;

namespace Evnerix.DapperExtense.MysqlHelper
{
    public class DBConfig
    {
        private static List<CqrsDbConfig> _configs;
        public static List<CqrsDbConfig> Configs
        {
            get
            {
                if (_configs == null)
                {
                    _configs = ConfigFactory.GetConfig().GetSectionObj<CqrsDbConfigs>("CqrsSqlConfig")?.DbConfigs;
                }
                return _configs;
            }
            set { _configs = value; }
        }
    }
}
