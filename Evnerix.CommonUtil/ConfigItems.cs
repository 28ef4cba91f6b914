/*
 * Declares configuration source kinds, the ways a project's configuration items map onto entity
 * types, and three marker attributes. Only the items attribute carries data: a project name and a
 * mapping kind.
 */
using System;

namespace Evnerix.CommonUtil
{
    public enum ConfigType
    {
        Ini,
        Configuration,
        ConfigCenter,
        /// <summary>
        /// Alias sharing ConfigCenter's underlying value, so the two compare equal and cannot be
        /// told apart at runtime.
        /// </summary>
        UniformConfig = ConfigCenter
    }
    public enum ConfigProjectType
    {
        ItemKeyValue = 0,//结点都存储的是相同的键值对，数据表示时许通过key，value
        OneType = 1,//所有的项的含有一个共同的实体类，这个实体类的某一个属性作为key，其他的值自动映射
        AllKindsType = 2,//每一个项都是不同的类型的实体类
        /// <summary>
        /// A list property: one element per child node.
        /// </summary>
        List = 3,
        /// <summary>
        /// Alias for ItemKeyValue; both have the value 0.
        /// </summary>
        Kvs = ItemKeyValue
    }
    public class ConfigKeyAttribute : Attribute
    {
        public ConfigKeyAttribute() : base()
        {
        }

    }
    public class ConfigValueAttribute : Attribute
    {
        public ConfigValueAttribute() : base()
        {
        }

    }
    public class ConfigItemsAttribute : Attribute
    {
        public string ProjectName { get; set; }
        /// <summary>
        /// Applied when the attribute does not set a kind.
        /// </summary>
        public ConfigProjectType ProjectDataType { get; set; } = ConfigProjectType.AllKindsType;
        public ConfigItemsAttribute() : base()
        {
        }

    }

}
