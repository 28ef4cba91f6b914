/*
 * Data row for one condition of a dashboard page_patial, identified by page_patial_code plus its
 * own condition code, with an integer type and a des text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_dashboard_page_patial_condition : ConfigEntityBase
	{
		//Auto-generated
		public string page_patial_code { get; set; }
		public string page_patial_condition_code { get; set; }
		public int type { get; set; }
		public string des { get; set; }
	}
}
