/*
 * Data row for a document tied to a machine or machine type in a project, holding its title, url,
 * type, creator and remark.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_machine_documentmanagement : ConfigEntityBase
	{
		//Auto-generated
		public string title { get; set; }
		public string url { get; set; }
		public int projectid { get; set; }
		public int machineid { get; set; }
		public int machinetypeid { get; set; }
		public int type { get; set; }
		/// <summary>
		/// machine_life defaults to 0 and amount to an empty string; amount is a string, not a
		/// number.
		/// </summary>
		public int machine_life { get; set; } = 0;
		public string amount { get; set; } = string.Empty;
		public int create_mid { get; set; }
		/// <summary>
		/// create_time is an int, unlike the DateTime time fields of several sibling entities.
		/// </summary>
		public int create_time { get; set; }
		public string remark { get; set; }
	}
}
