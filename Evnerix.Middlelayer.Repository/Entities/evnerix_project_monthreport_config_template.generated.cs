/*
 * Data row for one item of a report config template, placed by parent_id and template_id, with
 * title, axios, tab, val and param settings for a project.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_monthreport_config_template : ConfigEntityBase
	{
		//Auto-generated
		public int parent_id { get; set; }
		public int template_id { get; set; }
		public string title { get; set; }
		public int project_id { get; set; }
		public DateTime create_time { get; set; }
		public int axios { get; set; }
		public int tab { get; set; }
		/// <summary>
		/// val is a double and param a free string; neither has a default.
		/// </summary>
		public double val { get; set; }
		public string param { get; set; }
		public int send_type { get; set; }
	}
}
