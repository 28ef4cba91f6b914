/*
 * Response shapes for the andon station view. One is a per-station timing configuration that also
 * carries machine and error names. The other pairs a status code with a count and a list of
 * ResponseAndon rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// 安东流线配置
    /// </summary>
    public class ResponseAndonStationConfig
    {
        public int id { get; set; }

        public int machine_id { get; set; }
        public string machine_name { get; set; }
        public int section_id { get; set; }

        /// <summary>
        /// 指定前方自检时间(优良)
        /// </summary>
        public double qualified_time { get; set; }

        /// <summary>
        /// 本站自检时间(良)
        /// </summary>
        public double selfdeal_time { get; set; }

        /// <summary>
        /// 踢缸时间(差)
        /// </summary>
        public double kicktank_time { get; set; }

        /// <summary>
        /// 换模周期(车)
        /// </summary>
        public int change_cycle { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public int creator_mid { get; set; }

        /// <summary>
        /// 站点类型
        /// </summary>
        public int station_type { get; set; }

        /// <summary>
        /// Typed as DateTime, unlike the int timestamps used by several other response classes.
        /// </summary>
        public DateTime create_time { get; set; }

        /// <summary>
        /// 故障id
        /// </summary>
        public int default_error_id { get; set; }
        /// <summary>
        /// Set separately from default_error_id; the class does not keep the id and the name in
        /// step.
        /// </summary>
        public string default_error_name { get; set; }

        /// <summary>
        /// 安订时间
        /// </summary>
        public int speed_time { get; set; }
    }

    public class ResponseAndonStatus
    {
        public int status { get; set; }

        /// <summary>
        /// Stored on its own, so it need not equal data.Count, and data stays null until assigned.
        /// </summary>
        public int count { get; set; }

        public List<ResponseAndon> data { get; set; }
    }
}
