/*
 * Request body listing spare parts submitted for one repair, each with an id, requested count and
 * replace flag.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.TpmRepository.Request {
    public class RequestSubmitSpareparts {
        public int repair_id { get; set; }
        public IEnumerable<SubmitSparepartInfo> spareparts { get; set; }
    }

    public class SubmitSparepartInfo {
        public int sparepart_id { get; set; }
        public int apply_count { get; set; }

        /// <summary>
        /// 0-不勾选
        /// 1-勾选
        /// </summary>
        public int is_replace { get; set; }
    }
}
