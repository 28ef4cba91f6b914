namespace Evnerix.Middlelayer.Dapper.Data
{
    /// <summary>
    /// Work plan source row. Property names must keep matching the selected column names, because
    /// Dapper maps columns to properties by name.
    /// </summary>
    public class WorkCodeSource
    {
        /// <summary>
        /// 作业计划单号
        /// </summary>
        public string work_code { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string sale_main_code { get; set; }
        /// <summary>
        /// 物料编码
        /// </summary>
        public string product_bm { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public string product_name { get; set; }
        /// <summary>
        /// 规格型号
        /// </summary>
        public string product_xh { get; set; }
        /// <summary>
        /// 计划数量
        /// </summary>
        public int work_num { get; set; }
    }
}
