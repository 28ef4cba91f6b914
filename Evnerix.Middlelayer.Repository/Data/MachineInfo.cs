namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 机床信息实体类
    /// </summary>
    public class MachineInfo {
        /// <summary>
        /// 机床id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Project the machine belongs to. MachineInfo uses attribute where Machine uses category
        /// for key machine, yet category also appears below, so check which one a query fills.
        /// </summary>
        public int projectid { get; set; }
        /// <summary>
        /// 机床名称
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 机床品牌
        /// </summary>
        public int brand { get; set; }
        /// <summary>
        /// 机床编号
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 机床当前状态
        /// </summary>
        public int current_status { get; set; }
        /// <summary>
        /// 生产商
        /// </summary>
        public string factory { get; set; }
        /// <summary>
        /// 生产商编号
        /// </summary>
        public string factory_code { get; set; }
        /// <summary>
        /// 机床图片
        /// </summary>
        public string image { get; set; }
        /// <summary>
        /// ip地址
        /// </summary>
        public string ip { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        public int mid { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        public string model { get; set; }
        /// <summary>
        /// 保养备注
        /// </summary>
        public string savedaycomment { get; set; }
        /// <summary>
        /// 保养时间
        /// </summary>
        public string savedays { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int sorting { get; set; }
        /// <summary>
        /// 工位
        /// </summary>
        public string station { get; set; }
        /// <summary>
        /// 购买时间
        /// </summary>
        public int time { get; set; }
        /// <summary>
        /// 机床类型
        /// </summary>
        public int typeid { get; set; }
        /// <summary>
        /// 父机床类型
        /// </summary>
        public int ptypeid { get; set; }
        /// <summary>
        /// 出厂日期
        /// </summary>
        public string made_date { get; set; }
        /// <summary>
        /// 部门id
        /// </summary>
        public int section_id { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string section { get; set; }
        /// <summary>
        /// 关键机床
        /// </summary>
        public int attribute { get; set; }
        /// <summary>
        /// 归属
        /// </summary>
        public int attribution { get; set; }
        /// <summary>
        /// 刀具配置数量
        /// </summary>
        public int tool_count { get; set; }
        /// <summary>
        /// Machine level. It has no counterpart in Machine.
        /// </summary>
        public int machinelevel { get; set; }
        /// <summary>
        /// Category value, as in Machine.category.
        /// </summary>
        public int category { get; set; }
    }
}
