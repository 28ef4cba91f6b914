/*
 * Describes one project member: id, name, work code, sex, section and user group titles, phone and
 * email contacts, creation time and rank, all as text apart from the id.
 */
using static Evnerix.Middlelayer.Common.Enums;

namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetProjectUser
    {
        public int id { get; set; }
        public string name { get; set; }
        public string work_code { get; set; }
        public string sex { get; set; }

        public string sectiontitle { get; set; }
        /// <summary>
        /// 用户组
        /// </summary>
        public string usergrouptitle { get; set; }
        public string mobile { get; set; }

        public string fixed_line { get; set; }

        public string work_email { get; set; }


        public string create_time { get; set; }

        /// <summary>
        /// Rank is returned as a string.
        /// </summary>
        public string rank { get; set; }
    }
}
