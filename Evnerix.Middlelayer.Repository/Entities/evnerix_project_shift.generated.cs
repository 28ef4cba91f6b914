/*
 * Data row for a titled shift within a section and project, with a description and the creator's
 * id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_shift : ConfigEntityBase
	{
		//Auto-generated
		public int projectid { get; set; }
		public int sectionid { get; set; }
		public string title { get; set; }
		/// <summary>
		/// start_time, end_time and create_time are all ints, and none of them has a default.
		/// </summary>
		public int start_time { get; set; }
		public int end_time { get; set; }
		public string description { get; set; }
		public int create_mid { get; set; }
		public int create_time { get; set; }
	}
}
