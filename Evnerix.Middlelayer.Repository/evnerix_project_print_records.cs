using System;
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository
{
    /// <summary>
    /// 打印记录
    /// </summary>
    public class evnerix_project_print_records : ConfigEntityBase
    {
        /// <summary>
        /// 产品料号
        /// </summary>
        public string PN { get; set; }
        /// <summary>
        /// 批次
        /// </summary>
        public int batch { get; set; }
        /// <summary>
        /// 供应商代号
        /// </summary>
        public string supplier_code { get; set; }
        /// <summary>
        /// 厂商生产时间
        /// </summary>
        public DateTime productionTime { get; set; }
        /// <summary>
        /// 追溯码
        /// </summary>
        public string trace_code { get; set; }
        /// <summary>
        /// 模具代号
        /// </summary>
        public string mould_code { get; set; }
        /// <summary>
        /// 钢材供应商代号
        /// </summary>
        public string steel_supplier_code { get; set; }
        /// <summary>
        /// 热处理方式
        /// </summary>
        public string heat_treatment { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remarks { get; set; }
        /// <summary>
        /// 钢材炉道
        /// </summary>
        public string steel_road { get; set; }


        /// <summary>
        /// sn码
        /// </summary>
        public string SN { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public int mid { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime operationTime { get; set; }
        /// <summary>
        /// 打印数量
        /// </summary>
        public int quantity { get; set; }
        /// <summary>
        /// 打印次数
        /// </summary>
        public int printcount { get; set; }
        /// <summary>
        /// Weight has no unit stated here; it is stored as a plain double alongside the print
        /// record.
        /// </summary>
        public double weight { get; set; }
        /// <summary>
        /// 项目id
        /// </summary>
        public int projectid { get; set; }


    }
}
