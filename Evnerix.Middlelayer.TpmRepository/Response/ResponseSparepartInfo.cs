using System;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// 车间备件首页(上半部分)
    /// </summary>
    public class ResponseSparepartInfo
    {
        /// <summary>
        /// 备件名称
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 备件编号
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 备件类型
        /// </summary>
        public string brand { get; set; }

        /// <summary>
        /// 库存上限
        /// </summary>
        public int max_sku { get; set; }

        /// <summary>
        /// 库存下限
        /// </summary>
        public int mini_sku { get; set; }

        /// <summary>
        /// 当前库存
        /// </summary>
        public int sku { get; set; }
        /// <summary>
        /// 备件库存临界值
        /// </summary>
        public int sku_limit { get; set; }

        /// <summary>
        /// 备件种类
        /// </summary>
        public int type_id { get; set; }

        /// <summary>
        /// 备件申请人Id
        /// </summary>
        public int mid { get; set; }
        /// <summary>
        /// 备件申请人名称
        /// </summary>
        public string mid_name { get; set; }

        /// <summary>
        /// 过去一周备件出库次数
        /// </summary>
        public int last_week { get; set; }

        /// <summary>
        /// 过去一个月备件出库次数
        /// </summary>
        public int last_month { get; set; }

        /// <summary>
        /// Spare part id.
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 过去一年统计出库次数
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 上次订单时间
        /// </summary>
        public long last_order_time { get; set; }

        /// <summary>
        /// 备件类型（普通件，标准件，耗损件）
        /// </summary>
        public string type { get; set; }

    }

    /// <summary>
    /// Order row; each code field has a *_name text field next to it for display.
    /// </summary>
    public class ResponseSparepartOrderInfo
    {
        /// <summary>
        /// 字符串订单号
        /// </summary>
        public string order_code { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        public Int32 order_type { get; set; }

        /// <summary>
        /// Display text for order_type.
        /// </summary>
        public string order_type_name { get; set; }

        /// <summary>
        /// 费用
        /// </summary>
        public decimal cost { get; set; }


        /// <summary>
        /// 订单状态 0 ；待提交 1 待审核 2 被驳回 3 审核通过 4 已入库
        /// </summary>
        public Int32 order_status { get; set; }

        /// <summary>
        /// Display text for order_status. Its numbering differs from approve_status below: 2 and 3
        /// are swapped.
        /// </summary>
        public string order_status_name { get; set; }


        /// <summary>
        /// 审核节点
        /// </summary>
        public string approve_node { get; set; }
        /// <summary>
        /// 审批状态 0待提交 1待审核 2已通过 3被驳回 4已作废
        /// </summary>
        public Int32 approve_status { get; set; }
        /// <summary>
        /// Display text for approve_status.
        /// </summary>
        public string approve_status_name { get; set; }
        /// <summary>
        /// 自己的id
        /// </summary>
        public Int32 mid { get; set; }

        /// <summary>
        /// 领取人名称
        /// </summary>
        public string user { get; set; }


        /// <summary>
        /// Order id, and its last edit time as a long.
        /// </summary>
        public int id { get; set; }

        public long edit_time { get; set; }
    }


    /// <summary>
    /// One line of a spare part order, with the stock limits shown next to it.
    /// </summary>
    public class ResponseSparepartOrderDetail
    {
        /// <summary>
        /// 备件编码
        /// </summary>
        public string code { get; set; }


        /// <summary>
        /// 备件名称
        /// </summary>
        public string title { get; set; }


        /// <summary>
        /// 库存
        /// </summary>
        public int sku { get; set; }

        /// <summary>
        /// Lower limit, upper limit and critical stock level for the part.
        /// </summary>
        public int mini_sku { get; set; }

        public int max_sku { get; set; }

        public int sku_limit { get; set; }

        /// <summary>
        /// 出库数量
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// Row id.
        /// </summary>
        public int id { get; set; }
    }
}
