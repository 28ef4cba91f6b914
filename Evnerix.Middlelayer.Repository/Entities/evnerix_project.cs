using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 项目: duty and sales members and the project type refer to evnerix_user and
    /// evnerix_project_type; language 1 selects the English texts.
    /// </summary>
    public class evnerix_project : ConfigEntityBase
    {
        public string title { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        public int companyid { get; set; }
        public int mid { get; set; }
        public int dutymid { get; set; }
        public int salesmid { get; set; }
        public int typeid { get; set; }
        public int language { get; set; }
        public int createtime { get; set; }
    }
}
