/*
 * Filled by ErpRepository.GetBatchrRecord from MOCTE by column alias. Qty is a string, and the
 * dates arrive untrimmed, unlike in most other ERP queries.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
    public class NorredexErpBatch
    {
        public string WoType { get; set; }
        public string Wo { get; set; }
        public string Pn { get; set; }
        public string Pname { get; set; }
        public string Batch { get; set; }
        public string Type { get; set; }
        public string Qty { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
    }
}
