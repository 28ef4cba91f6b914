/*
 * Carries a spare-part stock movement request. Every field, even numeric-looking ones like number
 * and sparepartid, is a string and stays null unless the caller sets it.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    public class RequestAddEnterSparepart
    {
        public string IO_type { get; set; }
        public string number { get; set; }
        public string operate_mid { get; set; }
        public string order_code { get; set; }
        public string remark { get; set; }
        public string sparepartid { get; set; }
        /// <summary>
        /// 是否为特殊备件
        /// </summary>
        public string is_exchange { get; set; }
    }
}
