/*
 * Finds a configuration by its AppClientCode. It returns null when the list is null or nothing
 * matches, and takes the first entry when codes repeat.
 */
using Evnerix.CommonArchitect.DapperExtense;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.DapperExtense.MysqlHelper
{
    public static class CqrsDbExtend
    {
        public static CqrsDbConfig GetConfig(this List<CqrsDbConfig> configs, string configName)
        {
            return configs?.FirstOrDefault(p => p.AppClientCode == configName);
        }
    }
}
