/*
 * Join row that assigns a dashboard page to a project by pairing project_id with
 * dashboard_page_id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_dashboard_project_config : ConfigEntityBase
	{
		//Auto-generated
		public int project_id { get; set; }
		public int dashboard_page_id { get; set; }
	}
}
