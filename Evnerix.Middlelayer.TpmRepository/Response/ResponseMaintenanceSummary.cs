using System.Collections.Generic;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// res保养统计
    /// </summary>
    public class ResponseGetSparepare
    {
        /// <summary>
        /// Both lists start empty, so a period with no use or stock still returns arrays.
        /// </summary>
        public ResponseGetSparepare()
        {
            sparepareSkus = new List<SparepareSku>();
            sparepareUses = new List<SparepareUse>();
        }
        /// <summary>
        /// 使用量总计
        /// </summary>
        public IList<SparepareUse> sparepareUses { get; set; }
        /// <summary>
        /// Stock levels per part, listed beside the usage totals.
        /// </summary>
        public IList<SparepareSku> sparepareSkus { get; set; }

    }
    /// <summary>
    /// Name and summed quantity for one part.
    /// </summary>
    public class SparepareUse
    {

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 添加总和
        /// </summary>
        public int count { get; set; }
    }

    /// <summary>
    /// Current, purchase and safety stock levels for one part.
    /// </summary>
    public class SparepareSku
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 当前库存
        /// </summary>
        public int current_sku { get; set; }

        /// <summary>
        /// 采购
        /// </summary>
        public int purchase_sku { get; set; }

        /// <summary>
        /// 安全
        /// </summary>
        public int safe_sku { get; set; }


    }
}
