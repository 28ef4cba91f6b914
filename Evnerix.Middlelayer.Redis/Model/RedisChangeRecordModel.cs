namespace Evnerix.Middlelayer.Redis.Model
{
    /// <summary>
    /// 换刀记录
    /// </summary>
    public class RedisChangeRecordModel
    {
         /// <summary>
         /// The lowercase names map straight to stored keys. The comments in this class use a
         /// broken summary form and do not become XML documentation.
         /// </summary>
         public int id {get; set;}

        // <summary>
        ///设备编码
        /// <summary>
         public string equip_code {get; set;}

        // <summary>
        ///设备名称
        /// <summary>
         public string equip_name {get; set;}

        // <summary>
        ///刀具名称
        /// <summary>
         public string tool_name {get; set;}

        // <summary>
        ///图号
        /// <summary>
         public string tool_drawno {get; set;}

        // <summary>
        ///刀号
        /// <summary>
         public string tool_no {get; set;}

        // <summary>
        ///额定寿命
        /// <summary>
        public int? rating_life { get; set;}

        // <summary>
        ///剩余寿命
        /// <summary>
        public int? residual_life { get; set;}

        // <summary>
        ///实际剩余寿命
        /// <summary>
        public int? true_residual_life {get; set;}

        // <summary>
        ///更换人
        /// <summary>
         public string change_user {get; set;}

        // <summary>
        ///更换时间
        /// <summary>
         public int change_time {get; set;}

        // <summary>
        ///备注
        /// <summary>
         public string comment {get; set;}

        // <summary>
        ///状态，0表示未申请，1表示申请中，2表示已审批
        /// <summary>
         public int status {get; set;}

        // <summary>
        ///项目ID
        /// <summary>
         public int projectid {get; set;}

        // <summary>
        ///加工主轴
        /// <summary>
         public string mainaxis {get; set;}

        // <summary>
        ///刀具供应商
        /// <summary>
         public string supplier {get; set;}

        // <summary>
        ///机台ID
        /// <summary>
         public int machine_id {get; set;}

        // <summary>
        ///更换原因
        /// <summary>
         public string change_reason {get; set;}

        // <summary>
        ///数据文件路径
        /// <summary>
         public string url_path {get; set;}
        /// <summary>
        /// This defaults to the string "1", not a boolean.
        /// </summary>
        public string is_use { get; set; } = "1";

        public string programno { get; set; }
    }
}
