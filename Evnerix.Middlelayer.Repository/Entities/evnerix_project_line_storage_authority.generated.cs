/*
 * Data row granting one user use and manage authority values over a storage within a section and
 * project, recording who created the grant and when.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_line_storage_authority : ConfigEntityBase
	{
		//Auto-generated
		public int storage_id { get; set; }
		public int section_id { get; set; }
		public int user_id { get; set; }
		/// <summary>
		/// Both authority fields are plain ints with no default set here, so a new instance holds 0
		/// for each.
		/// </summary>
		public int use_authority { get; set; }
		public int manage_authority { get; set; }
		public int creator_id { get; set; }
		public DateTime create_time { get; set; }
		public int project_id { get; set; }
	}
}
