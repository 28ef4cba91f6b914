/*
 * Holds the logical table names that TraceDetailTableRepository.CreateTable switches on to pick a
 * table layout; the registry methods there use SubTableTable directly as their table name.
 */
namespace Evnerix.Middlelayer.Dapper.CheckTrace.Constant
{
    public class TabelNameConstant
    {
        /// <summary>
        /// 条码序列表
        /// </summary>
        public const string SnTraceTable = "evnerix_check_sn_trace";
        /// <summary>
        /// 条码序列表明细表
        /// </summary>
        public const string SnTraceDetailTable = "evnerix_check_sn_trace_detail";
        /// <summary>
        /// 分表记录表
        /// </summary>
        public const string SubTableTable = "evnerix_project_subtable";

        public const string TraceInspection = "evnerix_check_sn_trace_inspection";


    }
}
