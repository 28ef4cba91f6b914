/*
 * Holds a spare-part row with two id fields, a record code, a code and a name. It also has a usage
 * count and a price, both defaulting to 0.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// 维修搜索备品页面
    /// </summary>
    public class ResponseReplaceSparepart
    {
        /// <summary>
        /// 备件Id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        ///备件Id
        /// </summary>
        public int sparepart_id { get; set; }


        public string record_code { get; set; } = string.Empty;

        /// <summary>
        /// 备件编码
        /// </summary>
        public string code { get; set; }

        public string name { get; set; }

        /// <summary>
        /// Kept as a string, though the count fields here are ints.
        /// </summary>
        public string repair_upper { get; set; }

        /// <summary>
        /// 使用数量
        /// </summary>
        public int repair_count { get; set; } = 0;

        public double price { get; set; } = 0;
    }
}
