/*
 * Per-project application settings: appkey and appsecret strings, issendSMS and signid as ints,
 * and the projectId.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_app_project_config : ConfigEntityBase
    {
        public evnerix_app_project_config()
        {

        }
        public String appkey { get; set; }
        public String appsecret { get; set; }
        public int issendSMS { get; set; }
        public int signid { get; set; }
        public int projectId { get; set; }
    }
}
