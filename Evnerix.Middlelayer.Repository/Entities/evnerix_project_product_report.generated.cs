/*
 * Data row for one production report on a machine under a plan: output and nok_number counts,
 * worker, program, time span, product and route details, shift, waste figures and approval state.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Common.ModuleEnum;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_product_report : ConfigEntityBase
	{
		//Auto-generated
		public int plan_id { get; set; }
		public int projectid { get; set; }
		public int machineid { get; set; }
		public int output { get; set; } = 0;
		public int time { get; set; } = 0;
		public string code { get; set; }
		public int nok_number { get; set; } = 0;
		public string worker_code { get; set; } = string.Empty;
		public string worker_name { get; set; } = string.Empty;
		public string produced_program_number { get; set; }
		/// <summary>
		/// start_time and end_time are ints with no default, while time defaults to 0.
		/// </summary>
		public int start_time { get; set; }
		public int end_time { get; set; }
		/// <summary>
		/// actual_output has no default and is kept apart from output, which defaults to 0.
		/// </summary>
		public int actual_output { get; set; }
		public string draw_number { get; set; } = string.Empty;
		public string product_name { get; set; } = string.Empty;
		public string product_code { get; set; } = string.Empty;
		public int route_id { get; set; }
		public int station { get; set; } = 0;
		public int shift_id { get; set; }
		public int processid { get; set; } = 0;
		public int uid { get; set; } = 0;
		public int industrial_waste { get; set; } = 0;
		public int material_waste { get; set; } = 0;
		public int approval_usermid { get; set; } = 0;
		/// <summary>
		/// A new report starts as OrderReportApprovalStatus.NonApproval with approval_usermid and
		/// approval_time at 0, so it shows no approval until these are set.
		/// </summary>
		public OrderReportApprovalStatus approval_status { get; set; } = OrderReportApprovalStatus.NonApproval;
		public int approval_time { get; set; } = 0;
		public string route_name { get; set; } = string.Empty;
		/// <summary>
		/// rest_minutes is a double, the only fractional field in this entity.
		/// </summary>
		public double rest_minutes { get; set; } = 0;
	}
}
