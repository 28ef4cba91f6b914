/*
 * Data row configuring a report for a project by cycle, day_interval, send_time, first_date,
 * template_id, target sectionids and user_mids, along with product, company and send_type
 * settings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Common.FieldEnum;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_monthreport_config : ConfigEntityBase
	{
		//Auto-generated
		public string name { get; set; }
		/// <summary>
		/// A new config starts as MonthReportCycle.Once unless a cycle is assigned.
		/// </summary>
		public MonthReportCycle cycle { get; set; } = MonthReportCycle.Once;
		public string day_interval { get; set; } = "";
		public string send_time { get; set; }
		public DateTime first_date { get; set; }
		public string remark { get; set; } = "";
		public int project_id { get; set; }
		public DateTime create_time { get; set; }
		public int create_mid { get; set; }
		/// <summary>
		/// template_id is typed as the ReportTemplate enum, not an int, and defaults to
		/// ReportTemplate.Daily.
		/// </summary>
		public ReportTemplate template_id { get; set; } = ReportTemplate.Daily;
		/// <summary>
		/// sectionids and user_mids are single strings defaulting to empty, not collections.
		/// </summary>
		public string sectionids { get; set; } = "";
		public string user_mids { get; set; } = "";
		public int product_id { get; set; } = 0;
		public int company_id { get; set; } = 0;
		public int send_type { get; set; }
	}
}
