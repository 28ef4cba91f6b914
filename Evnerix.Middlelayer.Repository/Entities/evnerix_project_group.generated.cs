/*
 * Data row for a named group that belongs to one department (departid) inside one project
 * (projectid).
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_group : ConfigEntityBase
	{
		//Auto-generated
		public string name { get; set; }
		public int departid { get; set; }
		public int projectid { get; set; }
	}
}
