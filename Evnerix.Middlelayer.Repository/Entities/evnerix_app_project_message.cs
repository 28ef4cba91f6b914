/*
 * Message row addressed to tomid within a project and repair, with a title, content, integer type
 * and read_sign, and create_time stored as an int rather than a DateTime.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_app_project_message : ConfigEntityBase
    {
        public evnerix_app_project_message()
        {

        }
        public int tomid { get; set; }
        public int projectid { get; set; }
        public int repairid { get; set; }
        public int create_time { get; set; }
        public int type { get; set; }
        public String title { get; set; }
        public String content { get; set; }
        public int read_sign { get; set; }
    }
}
