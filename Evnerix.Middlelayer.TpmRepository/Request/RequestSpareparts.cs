/*
 * Request shapes for spare-part stock entry. One carries a part id with a sequence of coded items
 * and their repair counts; the other carries a single part with a count, a location and an
 * io_type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    /// <summary>
    /// 审批通过点入库操作
    /// </summary>
    public class RequestSparepartInstock
    {
        public int sparepart_id { get; set; }

        /// <summary>
        /// Null unless the caller supplies it.
        /// </summary>
        public IEnumerable<SparepartInstock> spareparts { get; set; }
    }
    public class SparepartInstock
    {
        
        public string code { get; set; }

        public int repair_count { get; set; } = 0;
    }


    /// <summary>
    /// 备品入库
    /// </summary>
    public class RequestSparepartInstock2
    {
        /// <summary>
        /// 备件ID
        /// </summary>
        public int sparepart_id { get; set; } = 0;

        /// <summary>
        /// Defaults to 1 when the caller omits it, unlike the other numbers here, which default to
        /// 0.
        /// </summary>
        public int io_type { get; set; } = 1;

        public int count { get; set; } = 0;

        /// <summary>
        /// 位置
        /// </summary>
        public string location { get; set; } = string.Empty;

    }
}
