/*
 * Join row linking a mid to a groupid; unlike its siblings it derives from EntityBase and marks
 * its own id with [Key].
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_user_group : EntityBase
	{
		//Auto-generated
		[Key]public int id { get; set; }
		public int mid { get; set; }
		public int groupid { get; set; }
	}
}
