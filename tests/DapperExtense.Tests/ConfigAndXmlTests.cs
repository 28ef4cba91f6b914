/*
 * Tests how configuration reaches the program: typed key/value and section reads from the config
 * centre that ConfigFixture provides, database names taken from connection strings, and XML
 * serialization of the schedule rules. ScheduleAllRuleConfig is read from the config centre in the
 * first test, then written to and read back from an XML file in the last. Any change to its
 * attributes therefore affects both paths.
 */
using Evnerix.CommonArchitect.DapperExtense;
using Evnerix.CommonUtil;
using Evnerix.DapperExtense.MysqlHelper;
using Evnerix.DataSchedule.Infrastructure.Extend;
using Evnerix.DW.Demo;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace DapperExtense.Tests
{
    /// <summary>
    /// The "h002" collection is shared with SliceJobTests, so both classes use one ConfigFixture
    /// and never run at the same time.
    /// </summary>
    [Collection("h002")]
    public class ConfigAndXmlTests
    {
        private readonly ConfigFixture _fx;
        public ConfigAndXmlTests(ConfigFixture fx) { _fx = fx; }

        [Fact]
        public void UniformConfig_MapsKeyValuesAndSectionsFromTheConfigCentre()
        {
            IConfig config = ConfigFactory.GetConfig();
            Assert.Equal(ConfigType.UniformConfig, config.CurrentConfigType);
            // RedisConn is the value the fixture placed in the config centre. The comparison
            // checks that typed reads return it unchanged.
            Assert.Equal(_fx.RedisConn, config.GetSectionKeyValue<string>("RedisConfig", "ConnectionString", null));
            Assert.Equal(3306, config.GetSectionKeyValue("H002Test", "Port", 0));
            Assert.True(config.GetSectionKeyValue("H002Test", "Enabled", false));
            // A missing key returns the default passed as the third argument.
            Assert.Equal(42, config.GetSectionKeyValue("H002Test", "Missing", 42));

            var rules = config.GetSectionObj<ScheduleAllRuleConfig>("ScheduleAllConfig");
            Assert.Equal(new[] { "Evnerix.DW.Demo", "Evnerix.Schedule.TpmModule" }, rules.Configs.Select(c => c.AsseblyName));
            Assert.True(rules.Configs[0].IsRun);
            var job = Assert.Single(rules.Configs[0].ScheduleList);
            Assert.Equal("Evnerix.DW.Demo.Business.SliceSateCommonBusiness", job.TypeName);
            Assert.Equal(ScheduleType.Schedule, job.ScheduleItemType);
            Assert.Equal(4, rules.Configs[1].ScheduleList.Count);
            // An unknown section gives null, not an empty object.
            Assert.Null(config.GetSectionObj<ScheduleAllRuleConfig>("NoSuchSection"));
            // A key/value list over a section with no child nodes maps to an empty list.
            var kvs = config.GetSectionObj<KvsSection>("H002Test");
            // Port is read from the same section as in the key/value reads above, while Pairs has
            // no child nodes to map and comes back empty rather than null.
            Assert.Equal((3306, 0), (kvs.Port, kvs.Pairs.Count));

            // The list root of the connections, as SqlFactory reads it.
            var dw = DBConfig.Configs.GetConfig("DataProcessDbConfig");
            Assert.Equal(ClientEnv.Stable, dw.AppClientEnv);
            Assert.Equal(DatabaseType.mysql, dw.DbType);
            // DwDb and MidDb are the database names the fixture expects in the two connection
            // entries.
            Assert.Equal(ConfigFixture.DwDb, dw.GetDbName());
            Assert.Equal(ConfigFixture.MidDb, DBConfig.Configs.GetConfig("MidDataProcess").GetDbName());
            // Another database for one helper leaves the shared entry as it was.
            SqlFactory.CreateInstance<SliceSateEnti>("DataProcessDbConfig", ConfigFixture.MidDb);
            Assert.Equal(ConfigFixture.DwDb, dw.GetDbName());
        }

        public class KvsSection
        {
            public int Port { get; set; }
            [ConfigItems(ProjectName = "Pairs", ProjectDataType = ConfigProjectType.Kvs)]
            public List<KvsPair> Pairs { get; set; }
        }

        public class KvsPair
        {
            [ConfigKey]
            public string Key { get; set; }
            [ConfigValue]
            public string Value { get; set; }
        }

        [Fact]
        public void LowerCaseDatabaseKey_IsReadAndReplaced()
        {
            // The connection string uses the lower-case key "database=", which GetDbName still
            // finds.
            var config = new CqrsDbConfig { WriteElements = new List<DbDataElement> { new DbDataElement { DbConnnectString = "server=127.0.0.1;database=old_db;uid=u" } } };
            Assert.Equal("old_db", config.GetDbName());
            config.RefreshDataBaseName("new_db");
            // Only the database segment is rewritten, now with the key written as "Database = ".
            // The server and uid segments keep their places.
            Assert.Equal("server=127.0.0.1;Database = new_db;uid=u", config.WriteElements[0].DbConnnectString);
        }

        [Fact]
        public void XmlHelper_WritesAnEntityAndReadsItBack()
        {
            var rules = new ScheduleAllRuleConfig
            {
                Configs = new List<ScheduleItemsConfig> { new ScheduleItemsConfig { AsseblyName = "Evnerix.DW.Demo", IsRun = true, Desc = "dw",
                    ScheduleList = new List<ScheduleItem> { new ScheduleItem { TypeName = "A.Job", IsRun = true, CronCondition = "0 * * * * ?", AsseblyName = "not written" } } } }
            };
            // The rule list is written under ConfigItems/ConfigItem elements. The AsseblyName on
            // the schedule item is not emitted, so it reads back as null below.
            string xml = XmlHelper.EntiToXml(rules);
            Assert.Contains("<ConfigItems>", xml);
            Assert.Contains("<ConfigItem>", xml);
            Assert.DoesNotContain("not written", xml);
            string file = Path.Combine(Path.GetTempPath(), "h002-schedule.xml");
            // Encoding.Unicode writes UTF-16, and XmlToEnti reads the file by path. The fixed temp
            // file name is overwritten on every run.
            File.WriteAllText(file, xml, System.Text.Encoding.Unicode);

            var back = XmlHelper.XmlToEnti<ScheduleAllRuleConfig>(file);
            var lib = Assert.Single(back.Configs);
            Assert.Equal("Evnerix.DW.Demo", lib.AsseblyName);
            Assert.True(lib.IsRun);
            var item = Assert.Single(lib.ScheduleList);
            Assert.Equal("A.Job", item.TypeName);
            Assert.Equal("0 * * * * ?", item.CronCondition);
            Assert.Null(item.AsseblyName);
        }
    }
}
