/*
 * Data row for a titled machine type in a project, with a parentid and a description that defaults
 * to an empty string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_machine_type : ConfigEntityBase
	{
		//Auto-generated
		public string title { get; set; }
		public int projectid { get; set; }
		public int parentid { get; set; }
		public string description { get; set; } = string.Empty;
	}
}
