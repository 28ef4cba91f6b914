using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    /// <summary>
    /// Add and edit share this shape; id stays 0 for a new config and must be set to edit one.
    /// </summary>
    public class RequestAddAndonConfig
    {
        /// <summary>
        /// 修改必须填写
        /// </summary>
        public int id { get; set; } = 0;
        /// <summary>
        /// Every numeric field defaults to 0, so a field left out of the request arrives as 0, not
        /// null.
        /// </summary>
        public int section_id { get; set; } = 0;

        /// <summary>
        /// 指定前方自检时间(优良)
        /// </summary>
        public double qualified_time { get; set; } = 0;

        /// <summary>
        /// 本站自检时间(良)
        /// </summary>
        public double selfdeal_time { get; set; } = 0;

        /// <summary>
        /// 踢缸时间(差)
        /// </summary>
        public double kicktank_time { get; set; } = 0;


        /// <summary>
        /// 换模周期(车)
        /// </summary>
        public int change_cycle { get; set; } = 0;

        /// <summary>
        /// 故障id
        /// </summary>
        public int default_error_id { get; set; } = 0;

        /// <summary>
        /// 站点类型
        /// </summary>
        public int station_type { get; set; }=0;


        /// <summary>
        /// 安订时间
        /// </summary>
        public int speed_time { get; set; } = 0;
    }


    /// <summary>
    /// Carries a list of ids; the list is not created, so it is null if the request omits it.
    /// </summary>
    public class RequestKeyArry
    {
        public List<int> ids { get; set; }

    }
}
