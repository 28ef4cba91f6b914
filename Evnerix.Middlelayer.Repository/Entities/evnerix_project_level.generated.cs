/*
 * Data row for a titled level in a project, placed by a parentid and a levelid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_level : ConfigEntityBase
	{
		//Auto-generated
		public string title { get; set; }
		public int projectid { get; set; }
		public int parentid { get; set; }
		public int levelid { get; set; }
		public string description { get; set; } = string.Empty;
		/// <summary>
		/// cout starts at 0 and description at an empty string, so neither is unset on a new
		/// instance.
		/// </summary>
		public int cout { get; set; } = 0;
	}
}
