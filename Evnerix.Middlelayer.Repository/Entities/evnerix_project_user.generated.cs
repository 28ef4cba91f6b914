/*
 * Data row for a person in a project: mid, name, sex, work_code, section, usergroupid, is_shift
 * flag, rank, contact fields and staff_status.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_user : ConfigEntityBase
	{
		//Auto-generated
		public int mid { get; set; }
		public string name { get; set; }
		public int sex { get; set; } = 0;
		public string work_code { get; set; } = string.Empty;
		public int sectionid { get; set; } = 0;
		/// <summary>
		/// usergroupid is a string here, while evnerix_project_user_info_key keeps its usergroupid
		/// as an int.
		/// </summary>
		public string usergroupid { get; set; } = string.Empty;
		public int is_shift { get; set; } = 0;
		public int projectid { get; set; }
		public int create_time { get; set; }
		public string rank { get; set; } = string.Empty;
		public string mobile { get; set; } = string.Empty;
		public string fixed_line { get; set; } = string.Empty;
		public string work_email { get; set; } = string.Empty;
		public string weixin_account { get; set; } = string.Empty;
		/// <summary>
		/// staff_status defaults to 1, unlike the other int fields, which start at 0 or have no
		/// default.
		/// </summary>
		public int staff_status { get; set; } = 1;
	}
}
