/*
 * Data row for a named rest type in a project: range is an int, startTime and endTime are strings
 * rather than times, addTime is a DateTime and uid is a string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_rest_type : ConfigEntityBase
	{
		//Auto-generated
		public string name { get; set; }
		public int range { get; set; }
		public string startTime { get; set; }
		public string endTime { get; set; }
		public DateTime addTime { get; set; }
		public string uid { get; set; }
		public int projectid { get; set; }
	}
}
