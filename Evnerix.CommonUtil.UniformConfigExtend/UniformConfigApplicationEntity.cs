using System.Collections.Generic;

namespace Evnerix.Common.UniformConfigApplicationEntity
{
    /// <summary>
    /// One node of the config centre's section tree: its own key/value items and its child nodes.
    /// </summary>
    public class UniformConfigProject
    {
        public string ProjectName { get; set; }

        public List<UniformConfigProject> Children { get; set; }

        public List<UniformConfigItem> Items { get; set; }
    }

    /// <summary>
    /// 配置项
    /// </summary>
    public class UniformConfigItem
    {
        public string ItemKey { get; set; }

        public string ItemValue { get; set; }
    }
}
