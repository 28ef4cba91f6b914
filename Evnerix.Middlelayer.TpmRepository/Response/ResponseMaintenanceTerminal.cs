/*
 * Response shapes for the mobile maintenance terminal. They cover a spare-part stock movement row
 * with part details, a user status row, and a repair statistics summary that holds typed repair
 * rows. They also cover per-date repair hours and per-month plan counts. Nothing here computes
 * totals or percentages; each value is filled by the sender.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// tpm移动端
    /// </summary>
    public class ResponseGetSparepartOut
    {
        /// <summary>
        /// 出入库表id
        /// </summary>
        public Int32 id { get; set; }
        public Int32 sparepartid { get; set; }
        /// <summary>
        /// Held as a string, while the ids and quantities around it are Int32.
        /// </summary>
        public string create_time { get; set; }
        public Int32 create_mid { get; set; }
        public Int32 machineid { get; set; }
        public Int32 type { get; set; }
        public Int32 number { get; set; }
        public string supplier { get; set; }
        public Int32 operate_mid { get; set; }
        /// <summary>
        /// price and sum_price are separate doubles; the class does not multiply price by number to
        /// keep sum_price in step.
        /// </summary>
        public double price { get; set; }
        public double sum_price { get; set; }
        public Int32 io_type { get; set; }
        public Int32 is_exchange { get; set; }
        public string order_code { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// A float, while sku below is Int32, so the two stock figures can differ in precision.
        /// </summary>
        public float last_sku { get; set; }
        public string record_code { get; set; }
        public Int32 relation_repair { get; set; }
        /// <summary>
        /// 操作人姓名
        /// </summary>
        public string operate_name { get; set; }

        /// <summary>
        /// 备件名称
        /// </summary>
        public string stitle { get; set; }
        /// <summary>
        /// 当前备件库存
        /// </summary>
        public Int32 sku { get; set; }
        /// <summary>
        /// 备品格式
        /// </summary>
        public string param { get; set; }
        /// <summary>
        /// 备件编码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 是否是原厂备件1，或者通用备件2
        /// </summary>
        public int is_standard { get; set; }
        /// <summary>
        /// 是否是替代件
        /// </summary>
        public int is_substitute { get; set; }
        /// <summary>
        /// 是否是通用件
        /// </summary>
        public int is_common { get; set; }
    }


    /// <summary>
    /// 绘制状态表格
    /// </summary>
    public class ResponseGetUserStateList
    {
        public string user_name { get; set; }
        public string shift_name { get; set; }
        public string status { get; set; }
        public string mobile { get; set; }
    }

    /// <summary>
    /// 设备维修统计
    /// </summary>
    public class ResponseGetMachineRepairList
    {

        /// <summary>
        /// total defaults to 0. The percent fields default to the string "000", not a number, so
        /// they are carried as text.
        /// </summary>
        public int total { get; set; } = 0;

        /// <summary>
        /// 今日完成率
        /// </summary>
        public string today_percent { get; set; } = "000";

        /// <summary>
        /// 今月完成率
        /// </summary>
        public string month_percent { get; set; } = "000";
        public IList<ResponseMachineRepair> repairs { get; set; }

        /// <summary>
        /// Sets repairs to an empty List, so callers can add rows straight away; a later setter can
        /// still assign null.
        /// </summary>
        public ResponseGetMachineRepairList()
        {
            repairs = new List<ResponseMachineRepair>();
        }
    }

    public class ResponseMachineRepair
    {

        /// <summary>
        /// 维修类型
        /// </summary>
        public string type_nme { get; set; }

        /// <summary>
        /// 百分比
        /// </summary>
        public double percent { get; set; }


        /// <summary>
        /// Stored beside percent; percent is not derived from count here.
        /// </summary>
        public Int32 count { get; set; }
    }

    public class ResponseRepairTime
    {
        public string date { get; set; }


        /// <summary>
        /// A double keyed by the date string, with no unit fixed by the class.
        /// </summary>
        public double repair_time { get; set; }
    }

    /// <summary>
    /// date holds the year and month as a string, and plancount is 0 when not set.
    /// </summary>
    public class ResponseGetYearPlan
    {
        /// <summary>
        /// 年月
        /// </summary>
        public string date { get; set; }

        /// <summary>
        /// 计划数量
        /// </summary>
        public int plancount { get; set; }
    }
}
