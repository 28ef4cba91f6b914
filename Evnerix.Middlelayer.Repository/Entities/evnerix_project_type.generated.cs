/*
 * Data row for a named project type with a description, roleid, flag and icon.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_type : ConfigEntityBase
	{
		//Auto-generated
		public string name { get; set; }
		/// <summary>
		/// All fields except name have defaults, so only name can be null on a new instance.
		/// </summary>
		public string description { get; set; } = string.Empty;
		public int roleid { get; set; } = 0;
		public string flag { get; set; } = string.Empty;
		public string icon { get; set; } = string.Empty;
	}
}
