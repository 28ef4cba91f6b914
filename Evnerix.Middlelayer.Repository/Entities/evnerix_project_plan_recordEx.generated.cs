/*
 * Data row recording one actual entry against a plan item in a project: value, imgurl,
 * sparepartout, actual_standard_time and corepairer.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_plan_recordEx : ConfigEntityBase
	{
		//Auto-generated
		public int actual_mid { get; set; }
		public int projectid { get; set; }
		/// <summary>
		/// Every field except actual_mid and projectid has a default, 0 for ints and an empty
		/// string for strings, so a partly filled record stays non-null.
		/// </summary>
		public int planid { get; set; } = 0;
		public int plan_time_id { get; set; } = 0;
		public int itemid { get; set; } = 0;
		public string value { get; set; } = string.Empty;
		public int create_time { get; set; } = 0;
		public int create_mid { get; set; } = 0;
		public string imgurl { get; set; } = string.Empty;
		public string sparepartout { get; set; } = string.Empty;
		public int actual_standard_time { get; set; } = 0;
		public string corepairer { get; set; } = string.Empty;
	}
}
