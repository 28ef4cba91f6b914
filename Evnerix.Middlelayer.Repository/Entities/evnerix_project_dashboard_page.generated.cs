/*
 * Data row describing a dashboard page by title, code and image url.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_dashboard_page : ConfigEntityBase
	{
		//Auto-generated
		public string page_title { get; set; }
		public string page_code { get; set; }
		public string img_url { get; set; }
		/// <summary>
		/// Defaults to an empty string, so a new page never has a null description unless null is
		/// assigned.
		/// </summary>
		public string page_description { get; set; } = string.Empty;
	}
}
