/*
 * Builds an in-memory configuration list holding a single config for the Alpha environment, with
 * one write connection string and no read elements, and returns that config through GetDbConfig.
 * Both GetInstance overloads return null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class DbFactory
    {
        public CqrsDbConfigs configs = new CqrsDbConfigs();
        public DbFactory()
        {
            configs.DbConfigs = new List<CqrsDbConfig>();


            var config = new CqrsDbConfig();
            config.AppClientCode = "abcSystem";
            config.AppClientEnv = ClientEnv.Alpha;
            config.WriteElements = new List<DbDataElement>();
            config.WriteElements.Add(new DbDataElement()
            {
                DbConnnectString = "Host=localhost;Port=3306;Database=db_test;Password=<password>;Username=root;charset=utf8",
                Desc = "写库",
            });
            configs.DbConfigs.Add(config);
        }


        public CqrsDbConfig GetDbConfig()
        {
            // Returns the entry added by the constructor; if a caller empties the public list,
            // First throws.
            return this.configs.DbConfigs.First();
        }

        public IDataOperate GetInstance()
        {
            return null;
        }

        public IDataOperate GetInstance(DatabaseType dbType, string dbConn)
        {
            return null;
        }
    }
}
