/*
 * Data row for a titled section tied to a project, a levelid and a parentid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_level_section : ConfigEntityBase
	{
		//Auto-generated
		public int dutymid { get; set; } = 0;
		public string title { get; set; }
		public int projectid { get; set; }
		public int levelid { get; set; }
		public int parentid { get; set; }
	}
}
