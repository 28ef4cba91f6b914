using System;
using System.Collections.Generic;
using System.Reflection;
using static Evnerix.CommonUtil.MapConfigFactory;

namespace Evnerix.CommonUtil.UniformConfigExtend
{
    /// <summary>
    /// 统一配置映射信息
    /// </summary>
    public class UniformConfigMap
    {
        /// <summary>
        /// 集合映射信息
        /// </summary>
        public List<UniformMapInfo> MapInfos { get; set; }

        /// <summary>
        /// 配置项目属性名
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 子级配置信息
        /// </summary>
        public List<UniformConfigMap> ProjectInfos { get; set; }

        /// <summary>
        /// 是否为列表
        /// </summary>
        public bool IsList { get; set; }

        /// <summary>
        /// 项目类型
        /// </summary>
        public Type ProjectType { get; set; }

        /// <summary>
        /// 当前属性信息（如果是项目节点，一定不为空）
        /// </summary>
        public PropertyInfo PropInfo { get; set; }

        /// <summary>
        /// 添加列表数据的方法信息
        /// </summary>
        public MethodInfo MethInfo { get; set; }

        /// <summary>
        /// 项目数据类型
        /// </summary>
        public ConfigProjectType ProjectDataType { get; set; }

        /// <summary>
        /// 实际类型
        /// </summary>
        public Type ActualType { get; set; }
    }

    /// <summary>
    /// 统一配置属性映射信息
    /// </summary>
    public class UniformMapInfo
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// 小写属性名称
        /// </summary>
        public string LowerPropertyName { get { return this.PropertyName.ToLower(); } }

        /// <summary>
        /// 属性信息
        /// </summary>
        public PropertyInfo PropInfo { get; set; }

        /// <summary>
        /// 是否为项目Key
        /// </summary>
        public bool IsProKey { get; set; }

        /// <summary>
        /// 是否为项目值
        /// </summary>
        public bool IsProValue { get; set; }
    }
}
