/*
 * Data row for a user group in a section and project, with title, nickname, description, creator,
 * number, time, create_ip and parentid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_usergroup : ConfigEntityBase
	{
		//Auto-generated
		public int projectid { get; set; }
		public int sectionid { get; set; }
		public string title { get; set; }
		public string nickname { get; set; } = string.Empty;
		public string description { get; set; }
		public int create_mid { get; set; }
		public int number { get; set; } = 0;
		public int time { get; set; }
		public string create_ip { get; set; }
		public int parentid { get; set; }
		/// <summary>
		/// role_id is the only nullable field here, so a group with no role can be told apart from
		/// one whose role_id is 0.
		/// </summary>
		public int? role_id { get; set; }
	}
}
