/*
 * Row shape for a paged spare-part audit list, combining audit, machine, applicant, spare-part and
 * repair fields. It holds data only; whatever fills it sets every value.
 */
using Evnerix.Middlelayer.Common.ModuleEnum;
using System;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    public class GetPagedAuditSparepartList
    {
        public int id { get; set; }

        public string code { get; set; }

        public int machine_id { get; set; }

        public string location { get; set; }

        public string faultmode { get; set; }

        public int user_mid { get; set; }

        public string user_name { get; set; }

        public string apply_time { get; set; }

        public int apply_state { get; set; }

        /// <summary>
        /// Typed as the SparepartAuditCategory enum from Common.ModuleEnum rather than an int,
        /// unlike apply_state and repair_status.
        /// </summary>
        public SparepartAuditCategory category { get; set; }

        public string qrcode { get; set; }


        public int repair_status { get; set; }


        public string spname { get; set; }


        public string spcode { get; set; }

        public int repair_count { get; set; }

        public Double repair_upper { get; set; }

        public int mode { get; set; }

        public string work_order { get; set; }
    }
}
