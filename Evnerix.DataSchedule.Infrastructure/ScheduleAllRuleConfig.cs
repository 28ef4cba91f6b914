namespace Evnerix.DataSchedule.Infrastructure.Extend
{
	using Evnerix.CommonUtil;
using System.Collections.Generic;
using System.Xml.Serialization;

    /// <summary>
    /// 最大配置器
    /// </summary>
    [XmlRootAttribute("Root")]
    public class ScheduleAllRuleConfig
    {
        /// <summary>
        /// 所有的配置集合
        /// </summary>
        [XmlElement("Configs"), ConfigItems(ProjectName = "ScheduleItemsConfig", ProjectDataType = ConfigProjectType.List)]
        public List<ScheduleItemsConfig> Configs { get; set; }
    }

    /// <summary>
    /// One plug-in library's XML entry; CronCondition and IsRun here act as fallbacks for jobs
    /// whose own values are not defined.
    /// </summary>
    public class ScheduleItemsConfig
    {
        /// <summary>
        /// 对应的程序集路径
        /// </summary>
        public string AsseblyName { get; set; }

        /// <summary>
        /// 默认执行规则  没有具体的cron规则，使用这个（dll中未定义）
        /// </summary>
        public string CronCondition { get; set; }

        /// <summary>
        /// 默认是否执行 (dll中未定义)
        /// </summary>
        public bool IsRun { get; set; }
        /// <summary>
        /// Free-text description of the library entry.
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// Serialized as a ConfigItems element wrapping one ConfigItem element per job.
        /// </summary>
        [XmlArray("ConfigItems"), XmlArrayItem("ConfigItem"), ConfigItemsAttribute(ProjectName = "ScheduleList", ProjectDataType = ConfigProjectType.List)]
        public List<ScheduleItem> ScheduleList { get; set; }
    }

    /// <summary>
    /// One job entry; members marked XmlIgnore are filled at runtime and never read from or written
    /// to the XML.
    /// </summary>
    public class ScheduleItem
    {
        public ScheduleType ScheduleItemType { get; set; }

        /// <summary>
        /// 对应的程序集路径
        /// </summary>
        [XmlIgnore]
        public string AsseblyName { get; set; }

        /// <summary>
        /// 全路径类名=_=>程序集中声明的方法
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// 是否启动 （dll中定义，优先）
        /// </summary>
        public bool IsRun { get; set; }

        /// <summary>
        /// The loaded job class, resolved at runtime from TypeName rather than from XML.
        /// </summary>
        [XmlIgnore]
        public System.Type ItemType { get; set; }
        /// <summary>
        /// 实现类的实例
        /// </summary>
        [XmlIgnore]
        public IScheduleJob JobInstance { get; set; }

        /// <summary>
        /// 结束方法
        /// </summary>
        [XmlIgnore]
        public System.Func<bool> IsStopFunc { get; set; }

        /// <summary>
        /// cron表达式  （dll中未定义）
        /// </summary>
        public string CronCondition { get; set; }

        /// <summary>
        /// 暂无作用 （dll中声明）
        /// </summary>
        public int RunInterval { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// 唯一标识
        /// </summary>
        public string GetUniqueId()
        {
            // The type name is the job's identity, so two entries with the same TypeName count as
            // the same job.
            return this.TypeName;
        }
    }
}
