/*
 * Data row assigning a user to a shift on a date in a project.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_workinggroup_calendar : ConfigEntityBase
	{
		//Auto-generated
		public int user_mid { get; set; } = 0;
		public int shift_id { get; set; } = 0;
		/// <summary>
		/// date defaults to DateTime.Now at construction, which includes the local time of day, not
		/// just the date.
		/// </summary>
		public DateTime date { get; set; } = DateTime.Now;
		public int project_id { get; set; } = 0;
	}
}
