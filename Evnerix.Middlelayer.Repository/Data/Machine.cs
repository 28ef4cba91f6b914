namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 机床信息
    /// </summary>
    public class Machine : EntityBase
    {
        /// <summary>
        /// Machine primary key. ptypeid is the parent type, and the doc on it points callers to
        /// typeid instead. typeid codes run from 1 to 8 as listed on that field. attribution is 1
        /// owned, 2 leased, 3 shared. time is the purchase time held as an int, while made_date and
        /// savedays are strings, so their formats are set by whoever writes them.
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 项目id
        /// </summary>
        public int projectid { get; set; }

        /// <summary>
        /// 机床名称
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 机床描述
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 厂商ID
        /// </summary>
        public int brand { get; set; }

        /// <summary>
        /// 机床编号
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 机床状态码
        /// </summary>
        public int current_status { get; set; }

        /// <summary>
        /// 生产厂家
        /// </summary>
        public string factory { get; set; }

        /// <summary>
        /// 出厂编号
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
        /// 负责人id
        /// </summary>
        public int mid { get; set; }

        /// <summary>
        /// 机床型号
        /// </summary>
        public string model { get; set; }

        /// <summary>
        /// 备注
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
        /// 站位
        /// </summary>
        public string station { get; set; }

        /// <summary>
        /// 购入时间
        /// </summary>
        public int time { get; set; }

        /// <summary>
        /// 机床类型id(1.车床2.铣床 3.磨床 4.加工中心 5齿轮加工机 6 插齿 7 雕刻机 8 激光加工机)
        /// </summary>
        public int typeid { get; set; }

        /// <summary>
        /// Use Machine.typeid
        /// 机床大类
        /// </summary>
        public int ptypeid { get; set; }

        /// <summary>
        /// 出厂日期
        /// </summary>
        public string made_date { get; set; }
        /// <summary>
        /// 站
        /// </summary>
        public string stas { get; set; }
        /// <summary>
        /// 部门id
        /// </summary>
        public int section_id { get; set; }
        /// <summary>
        /// 刀具数量
        /// </summary>
        public int tool_count { get; set; }
        /// <summary>
        /// 关键机床
        /// </summary>
        public int category { get; set; }
        /// <summary>
        /// 归属 1.自有 2租凭3.共享
        /// </summary>
        public int attribution { get; set; }
        /// <summary>
        /// 机床类型
        /// </summary>
        public string type_name { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remarks { get; set; }
        /// <summary>
        /// 资产编码
        /// </summary>
        public string asset_code { get; set; }
    }
}
