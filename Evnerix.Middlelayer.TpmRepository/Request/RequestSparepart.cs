/*
 * Groups the request bodies for spare parts: a search filter, a push holding code-and-count lines,
 * an order query, per-detail count updates, a token request and a prepare submission. The prepare
 * submission lists each part's id, count and QR code. RequestSparepartPush nests
 * RequestSparepartBuy, RequestSparepartOrderDetail nests RequestOrderDetail, and
 * RequestSubmitPrepare nests SubmitPrepareInfo. Any int field left out of a request reads as 0.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Evnerix.Middlelayer.Repository.Request;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    /// <summary>
    /// Derives from RequestPageBase and adds code, brand, typeid and mid filters; typeid and mid
    /// are 0 when absent.
    /// </summary>
    public class RequestSparepartInfo : RequestPageBase
    {
        public string code { get; set; }
        public string brand { get; set; }
        public int typeid { get; set; }

        public int mid { get; set; }
    }

    public class RequestSparepartBuy
    {
        public string code { get; set; }
        public int count { get; set; }
    }

    public class RequestSparepartPush
    {
        /// <summary>
        /// Null when the request omits it, because nothing here initialises the list.
        /// </summary>
        public List<RequestSparepartBuy> list { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public string remark { get; set; }
    }

    public class RequestSparepartOrder : RequestPageBase
    {
        public string order_code { get; set; }

        public List<string> orders { get; set; }

        public int order_status { get; set; }
        public int order_type { get; set; }

        public int approve_status { get; set; }

        public string token { get; set; }
    }

    public class RequestOrderDetail
    {
        public int id { get; set; }
        public int count { get; set; }
    }
    public class RequestSparepartOrderDetail
    {
        public List<RequestOrderDetail> data { get; set; }
    }

    public class RequestSparepartToken
    {
        public int mid { get; set; }
        public List<string> orders { get; set; }
    }

    public class RequestSubmitPrepare
    {
        public int id { get; set; }
        public IEnumerable<SubmitPrepareInfo> spareparts { get; set; }
    }

    public class SubmitPrepareInfo
    {
        public int sparepartid { get; set; }
        public int apply_count { get; set; }
        public string qrcode { get; set; }
    }
}
