/*
 * Plain data row that links a user, a bussinese and a project by integer ids, and records who last
 * changed the link (updator) and when (updatetime, a DateTime).
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_bussinese_user : ConfigEntityBase
	{
		//Auto-generated
		public int userid { get; set; }
		public int bussineseid { get; set; }
		public int projectid { get; set; }
		public int updator { get; set; }
		public DateTime updatetime { get; set; }
	}
}
