namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// Machine position record. Each id field is paired with a matching _value text field.
    /// </summary>
    public class EquipmentPosition : EntityBase {
        /// <summary>
        /// 序号
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 工序
        /// </summary>
        public int line { get; set; }
        /// <summary>
        /// Readable text for line.
        /// </summary>
        public string line_value { get; set; }
        /// <summary>
        /// 工作站
        /// </summary>
        public int station { get; set; }
        /// <summary>
        /// Readable text for station.
        /// </summary>
        public string station_value { get; set; }
        /// <summary>
        /// 机床站位
        /// </summary>
        public int position { get; set; }
        /// <summary>
        /// Readable text for position.
        /// </summary>
        public string position_value { get; set; }
        /// <summary>
        /// 工控机
        /// </summary>
        public string eqid { get; set; }
        /// <summary>
        /// 脚本名称
        /// </summary>
        public string scriptname { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// Readable text for uid.
        /// </summary>
        public string uid_value { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string transdatetime { get; set; }
    }
}
