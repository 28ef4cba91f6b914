using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// A business account row for list views.
    /// </summary>
    public class ResponseGetBusinessList
    {
        /// <summary>
        /// 用户
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 类型ID
        /// </summary>
        public int typeID { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string typeName { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 登入帐号
        /// </summary>
        public string serial_number { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string enterprise_name { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string linkman { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string phone { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// 传真
        /// </summary>
        public string fax { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// 主页
        /// </summary>
        public string homepage { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int state { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }


        /// <summary>
        /// 邓白氏
        /// </summary>
        public string duns { get; set; }
    }
}
