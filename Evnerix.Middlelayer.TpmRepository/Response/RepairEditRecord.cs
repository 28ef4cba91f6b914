using System;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    public class RepairEditRecord
    {
        /// <summary>
        /// 派工工单ID
        /// </summary>
        public int repair_id { get; set; } = 0;

        /// <summary>
        /// 编辑人
        /// </summary>
        public int creator_mid { get; set; } = 0;

        /// <summary>
        /// 编辑时间
        /// </summary>

        public DateTime create_time { get; set; }

        /// <summary>
        /// 编辑时间
        /// </summary>
        public string create_time_str { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string content { get; set; } = string.Empty;

        /// <summary>
        /// 编辑人
        /// </summary>
        public string user_name { get; set; } = string.Empty;

        /// <summary>
        /// Empty-string defaults keep the text fields non-null when a record is only partly filled.
        /// </summary>
        public string work_order { get; set; } = string.Empty;
    }
}
