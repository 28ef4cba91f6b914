/*
 * Data row defining one user info key for a user group in a project, with title, description, a
 * unit string and an int usergroupid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_user_info_key : ConfigEntityBase
	{
		//Auto-generated
		public string title { get; set; }
		public string description { get; set; }
		public int usergroupid { get; set; }
		public string unit { get; set; }
		public int projectid { get; set; }
	}
}
