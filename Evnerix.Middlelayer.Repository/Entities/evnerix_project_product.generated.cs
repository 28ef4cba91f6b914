/*
 * Data row for a product in a project with name, codes, remark, creator, an int createtime and an
 * image string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_product : ConfigEntityBase
	{
		//Auto-generated
		public string name { get; set; }
		/// <summary>
		/// code, drawingcode and remark default to empty strings; name and image have no default
		/// and stay null until set.
		/// </summary>
		public string code { get; set; } = string.Empty;
		public string drawingcode { get; set; } = string.Empty;
		public int projectid { get; set; }
		public string remark { get; set; } = string.Empty;
		public int creatorid { get; set; }
		public int createtime { get; set; }
		public string image { get; set; }
	}
}
