/*
 * Data for one template message: a first item, a list of keyword items and a remark item, each
 * holding a value and a colour.
 */
using System.Collections.Generic;

namespace Evnerix.Schedule.TpmModule
{
    /// <summary>
    /// 微信模板消息内容：first、keyword1..n、remark
    /// </summary>
    public class MessageBean
    {
        public ContBean firstPrm { get; set; }
        public List<ContBean> keywordsPrm { get; set; }
        public ContBean remarkPrm { get; set; }
    }

    /// <summary>
    /// 模板消息的一项：值与颜色
    /// </summary>
    public class ContBean
    {
        public string value { get; set; }
        public string color { get; set; }
    }
}
