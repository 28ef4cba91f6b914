using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Evnerix.CommonUtil;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// XML root "Root" holding a "DbConfigs" list of "DbConfig" elements.
    /// </summary>
    [XmlRoot(ElementName = "Root")]
    public class CqrsDbConfigs
    {
        [XmlArray("DbConfigs"), XmlArrayItem("DbConfig"), ConfigItems(ProjectName = "DbConfigs", ProjectDataType = ConfigProjectType.List)]
        public List<CqrsDbConfig> DbConfigs { get; set; }
    }

    /// <summary>
    /// One application's read and write connection settings, keyed by client code and environment.
    /// </summary>
    public class CqrsDbConfig
    {
        public string AppClientCode { get; set; }

        public ClientEnv AppClientEnv { get; set; }

        /// <summary>
        /// Init For Mysql 设置默认使用 mysql
        /// </summary>
        public DatabaseType DbType { get; set; }

        /// <summary>
        /// 读库 加载规则
        /// </summary>
        public string LoadRule { get; set; }

        /// <summary>
        /// From the uniform config: one element per child node (reads fall back to these).
        /// </summary>
        [XmlArray("WriteElements"), XmlArrayItem("DbElement"), ConfigItems(ProjectName = "WriteElements", ProjectDataType = ConfigProjectType.List)]
        public List<DbDataElement> WriteElements { get; set; }


        [XmlArray("ReadElements"), XmlArrayItem("DbElement")]
        public List<DbDataElement> ReadElements { get; set; }

        [XmlArray("Subsystems"), XmlArrayItem("Subsys")]
        public List<CqrsDbConfigSubsystem> Subsystems { get; set; }

        /// <summary>
        /// 获取数据库名称
        /// </summary>
        /// <returns></returns>
        public string GetDbName()
        {
            // Requires at least one write element; First throws on an empty list and a null list
            // fails too.
            DbDataElement write = WriteElements.First();
            var separateParams = write.DbConnnectString.Split(';');
            foreach (var item in separateParams)
            {
                // Takes the first segment containing "Database", in any case, and returns the text
                // after its first "=", trimmed.
                if (item.IndexOf("Database", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return item.Split('=')[1].Trim();
                }
            }
            return null;
        }

    }

    /// <summary>
    /// Same settings with a subsystem code added.
    /// </summary>
    public class CqrsDbConfigSubsystem : CqrsDbConfig
    {
        public string SubSystemCode { get; set; }
    }

    public class DbDataElement
    {
        public string DbConnnectString
        {
            get; set;
        }

        public string Desc { get; set; }

    }
}
