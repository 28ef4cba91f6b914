namespace Evnerix.Middlelayer.Share.Models
{
    /// <summary>
    /// APP推送消息
    /// </summary>
    public class PushMessage
    {
        public int id { get; set; }
        /// <summary>
        /// 发送者id，是0表示为系统消息
        /// </summary>
        public int tomid { get; set; }
        /// <summary>
        /// 0为发送所有人
        /// </summary>
        public int projectid { get; set; }
        /// <summary>
        /// 报修id
        /// </summary>
        public int repairid { get; set; }
        /// <summary>
        /// Probably Unix seconds, like the other int timestamps in this code.
        /// </summary>
        public int create_time { get; set; }
        /// <summary>
        /// 消息类型：1->harry消息，2->uboot消息
        /// </summary>
        public int type { get; set; }
        /// <summary> 
        /// 消息标题
        /// </summary>
        public string title { get; set; } 
        /// <summary>
        /// 消息内容
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 0未读1已读
        /// </summary>
        public int read_sign { get; set; }
        /// <summary>
        /// 0显示1不显示
        /// </summary>
        public int status { get; set; }
    }
}
