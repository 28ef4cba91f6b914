/*
 * Defines plain data shapes in three namespaces. They cover response rows for andon records, spare
 * part audit lines and replaceable spare parts, the request for handling an andon, and a spare
 * part type tree node. Every type holds only auto-properties with no logic, so their values are
 * whatever the filling code sets. ResponseAndonState declares no members.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// 安灯记录(含各段耗时)
    /// </summary>
    public partial class ResponseAndon
    {
        public int id { get; set; }
        public int projectid { get; set; }
        public int machine { get; set; }
        public int station { get; set; }
        public int expection_type { get; set; }
        public int status { get; set; }
        public int cruent_level { get; set; }
        public int creator { get; set; }
        public int handler { get; set; }
        /// <summary>
        /// create_time, handle_time, complete_time, approve_time and abnormal_time are ints, not
        /// DateTime. The duration fields further down are strings instead.
        /// </summary>
        public int create_time { get; set; }
        public int handle_time { get; set; }
        public int complete_time { get; set; }
        public int approve_time { get; set; }
        public int abnormal_time { get; set; }
        public string process_code { get; set; }
        public string product_code { get; set; }
        public string work_order { get; set; }
        public string remark { get; set; }
        public int is_shutdown { get; set; }
        /// <summary>
        /// expection1 to expection3 are text fields kept alongside the int expection_type.
        /// </summary>
        public string expection1 { get; set; }
        public string expection2 { get; set; }
        public string expection3 { get; set; }
        public int usergroup { get; set; }
        public string usergroup_name { get; set; }
        public int is_caloee { get; set; }
        public int is_passprocess { get; set; }
        public string station_name { get; set; }
        public string machine_name { get; set; }
        public string creator_name { get; set; }
        public string handler_name { get; set; }
        /// <summary>
        /// andon_cost_time through untrigger_time are all strings; cost_time further down is the
        /// only int among these cost and wait fields.
        /// </summary>
        public string andon_cost_time { get; set; }
        public string handle_cost_time { get; set; }
        public string unresponse_time { get; set; }
        public string unhandle_time { get; set; }
        public string unfinish_time { get; set; }
        public string untrigger_time { get; set; }
        public string product_name { get; set; }
        public int cost_time { get; set; }
        public string approver_name { get; set; }
        public string completer_name { get; set; }
    }

    /// <summary>
    /// 安灯设备状态
    /// </summary>
    public class ResponseAndonState
    {
    }

    /// <summary>
    /// 备件申请明细
    /// </summary>
    public class GetAuditSparepartList
    {
        public int apply_count { get; set; }
        public string code { get; set; }
        public int id { get; set; }
        public string location { get; set; }
        public string name { get; set; }
        public string qrcode { get; set; }
        /// <summary>
        /// sku is an int, in this shape and in RepsonseGetSparepartList.
        /// </summary>
        public int sku { get; set; }
        public int sparepart_type { get; set; }
    }

    /// <summary>
    /// 可替换备件
    /// </summary>
    public class RepsonseGetSparepartList
    {
        /// <summary>
        /// price is the only double among these shapes; every other number here is an int.
        /// </summary>
        public double price { get; set; }
        public string record_code { get; set; }
        public int sku { get; set; }
        public int sparepartid { get; set; }
        public string stitle { get; set; }
    }
}

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    /// <summary>
    /// 处理安灯
    /// </summary>
    public class RequestHandleAndon
    {
        /// <summary>
        /// start and end are ints, the same type as the int time fields of ResponseAndon.
        /// </summary>
        public int end { get; set; }
        public int expection { get; set; }
        public int id { get; set; }
        public int is_shutdown { get; set; }
        public string product_code { get; set; }
        public string remark { get; set; }
        public int start { get; set; }
        public int type { get; set; }
    }
}

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 备件类型树节点
    /// </summary>
    public class SparepartTypeTree
    {
        /// <summary>
        /// id and value are ints, while label, name and title are strings; pid is an int as well.
        /// </summary>
        public int id { get; set; }
        public string label { get; set; }
        public string name { get; set; }
        public int pid { get; set; }
        public string title { get; set; }
        public int value { get; set; }
    }
}
