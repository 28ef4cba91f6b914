/*
 * Data row for a named frequency setting in a project, with free-text train and describe fields, a
 * DateTime addTime and a uid held as a string rather than an int.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_config_frequency : ConfigEntityBase
	{
		//Auto-generated
		public string name { get; set; }
		public string train { get; set; }
		public DateTime addTime { get; set; }
		public string uid { get; set; }
		public string describe { get; set; }
		public int projectid { get; set; }
	}
}
