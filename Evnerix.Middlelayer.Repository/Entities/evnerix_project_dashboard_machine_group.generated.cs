/*
 * Data row that places a machine in a named dashboard group for one project; machineid is held as
 * a string and createtime as a DateTime.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_dashboard_machine_group : ConfigEntityBase
	{
		//Auto-generated
		public string machineid { get; set; }
		public string group { get; set; }
		public DateTime createtime { get; set; }
		public int projectid { get; set; }
	}
}
