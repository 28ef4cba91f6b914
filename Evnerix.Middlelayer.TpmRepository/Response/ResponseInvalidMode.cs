/*
 * Response shapes for fault modes and machine repair state. One is a flat fault row with type and
 * content ids and a status. The other groups machines under a line, and its constructor starts the
 * machine list empty.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    public class ResponseGetInvalidMode
    {
        /// <summary>
        /// 故障类型
        /// </summary>
        public string faulttype { get; set; }

        public int faultcontentid { get; set; }

        public int faulttypeid { get; set; }

        /// <summary>
        /// 故障详情
        /// </summary>
        public string faultcontents { get; set; }

        /// <summary>
        /// 0待处理，1处理中，2已完成
        /// </summary>
        public int status { get; set; }
    }

    public class ResponseGetMachineRepairState
    {
        public ResponseGetMachineRepairState()
        {
            // A fresh instance has machine null here, so the list is always created; a later
            // setter can still replace it with null.
            if (machine == null)
            {
                machine = new List<MachineRepairState>();
            }
        }
        /// <summary>
        /// 产线
        /// </summary>
        public string line { get; set; }
        public List<MachineRepairState> machine { get; set; }
    }

    public class MachineRepairState
    {
        /// <summary>
        /// 设备名称
        /// </summary>
        public string name { get; set; }

        public string section_name { get; set; }
        /// <summary>
        /// //设备状态 0 足额运行 1 待机状态 2 故障 3 已经修
        /// </summary>
        public int state { get; set; }
        /// <summary>
        /// Row key; name and section_name are display text set alongside it.
        /// </summary>
        public int id { get; set; }
    }
}
