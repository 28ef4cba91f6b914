/*
 * Data row for a station within a section, tied to a duty user, shift, group and department, with
 * int starttime, endtime and created_at values.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_station : ConfigEntityBase
	{
		//Auto-generated
		public int sectionid { get; set; }
		public int dutymid { get; set; }
		public int shiftid { get; set; }
		public int created_at { get; set; }
		public int groupid { get; set; }
		public int starttime { get; set; }
		public int endtime { get; set; }
		public int departid { get; set; }
	}
}
