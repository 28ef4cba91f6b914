/*
 * Data row for a storage point in a line section of a project, with its code and name plus
 * optional network, com_port and print fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_line_storage : ConfigEntityBase
	{
		//Auto-generated
		public int section_id { get; set; }
		public string storage_code { get; set; }
		public string storage_name { get; set; }
		public int project_id { get; set; }
		public string ipaddress { get; set; } = string.Empty;
		public string macaddress { get; set; } = string.Empty;
		/// <summary>
		/// ipaddress and macaddress default to empty strings and com_port to 0, so a storage
		/// without connection details still has non-null values.
		/// </summary>
		public int com_port { get; set; } = 0;
		public int print_category { get; set; }
		/// <summary>
		/// print_port is a string and print_category an int, and neither has a default.
		/// </summary>
		public string print_port { get; set; }
	}
}
