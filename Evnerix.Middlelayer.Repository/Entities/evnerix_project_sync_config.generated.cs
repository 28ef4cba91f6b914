/*
 * Data row describing sync settings for one table and module in a project; createDate and
 * modifyDate are strings, while lastupdate is a DateTime.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_sync_config : ConfigEntityBase
	{
		//Auto-generated
		public int projectId { get; set; }
		public int module { get; set; }
		public string table { get; set; }
		public string createDate { get; set; }
		public string modifyDate { get; set; }
		public DateTime lastupdate { get; set; }
	}
}
