using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// 数据库名称配置
    /// </summary>
    [DataContract]
    public class DbNameConfig : RedisEntityBase
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        [DataMember(Name = "cid")]
        public int Cid { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        [DataMember(Name = "pid")]
        public int Pid { get; set; }

        /// <summary>
        /// 公司名字
        /// </summary>
        [DataMember(Name = "companyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Redis中的库名
        /// </summary>
        [DataMember(Name = "redisDBName")]
        public string RedisDbName { get; set; }

        /// <summary>
        /// MySql中库名
        /// </summary>
        [DataMember(Name = "mysqlDBName")]
        public string MysqlDbName { get; set; }

        /// <summary>
        ///HBase 中的库名
        /// </summary>
        [DataMember(Name = "hbaseDBName")]
        public string HBaseDbName { get; set; }

        /// <summary>
        /// 是否启动--后期不使用
        /// </summary>
        [DataMember(Name = "RService")]
        public string RService { get; set; }

        /// <summary>
        /// 通讯服务名
        /// </summary>
        [DataMember(Name = "SCService")]
        public string SCService { get; set; }

        /// <summary>
        /// 通讯服务端口
        /// </summary>
        [DataMember(Name = "SCPort")]
        public string SCPort { get; set; }

        /// <summary>
        /// 服务器IP
        /// </summary>
        [DataMember(Name = "ServerIP")]
        public string ServerIP { get; set; }
    }
}
