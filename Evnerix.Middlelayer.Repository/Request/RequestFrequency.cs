using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 添加
    /// </summary>
    public class RequestFrequency
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 循环方式
        /// </summary>
        public string train { get; set; } 
        /// <summary>
        /// 描述
        /// </summary>
        public string describe { get; set; }
    }

    /// <summary> 修改的实体
    /// 
    /// </summary>
    public class RequestUpdateFrequency
    {
        /// <summary>
        /// id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 循环方式
        /// </summary>
        public string train { get; set; }        
        /// <summary>
        /// 描述
        /// </summary>
        public string describe { get; set; }
    }

    /// <summary>
    /// Unlike RequestFrequency, this carries a second train value, train1, plus addTime and uid;
    /// uid here is a string, while in RequestRestType it is an int.
    /// </summary>
    public class RequestRestTypees
    {
        public string name { get; set; }
        public string train { get; set; }
        public string train1 { get; set; }

        public System.DateTime addTime { get; set; }
        public string uid { get; set; }
        public string describe { get; set; }
    }
}
