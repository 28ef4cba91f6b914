/*
 * Gathers what is returned about the signed-in user: identity and work code, the section and user
 * group with their titles, contact details, company and project names, logo, avatar and an access
 * list.
 */
using Evnerix.Middlelayer.Repository.Request;
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 获取当前用户的相关信息
    /// </summary>
    public class ResponseGetCurrentUserInfo
    {
        /// <summary>
        /// employee_id 
        /// </summary>
        public System.Int32 mid { get; set; }

        public string name { get; set; }

        public String work_code { get; set; }

        public string sex { get; set; }

        /// <summary>
        /// section_id 
        /// </summary>
        public Int32 sectionid { get; set; }

        public Int32 usergroupid { get; set; }

        public string usergrouptitle { get; set; }

        public string mobile { get; set; }

        public string fixed_line { get; set; }

        public string sectiontitle { get; set; }

        public string face { get; set; }


        public string work_email { get; set; }

        public int sectiontype { get; set; }

        public string company_name { get; set; }

        public string project_name { get; set; } 
        /// <summary>
        /// 企业LOGO
        /// </summary>
        public string logo { get; set; }

        public int projectId { get; set; }

        public string remark { get; set; }


        /// <summary>
        /// Held apart from mid, which the summary above marks as the employee id.
        /// </summary>
        public int user_id { get; set; }

        /// <summary>
        /// List of access strings; it stays null unless set, so check it before reading.
        /// </summary>
        public List<String> access { get; set; }

        public string avatar { get ; set ; }

        /// <summary>
        /// Defaults to 0 when not set.
        /// </summary>
        public int showRainbow { get; set; } = 0;
    }
}
