/*
 * Links a member mid to an appkey and openid within a project; refresh_time is nullable, so a row
 * may have none.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_app_project_user : ConfigEntityBase
    {
        public evnerix_app_project_user()
        {

        }
        public int mid { get; set; }
        public String appkey { get; set; }
        public String openid { get; set; }
        public int projectId { get; set; }
        public DateTime? refresh_time { get; set; }
    }
}
