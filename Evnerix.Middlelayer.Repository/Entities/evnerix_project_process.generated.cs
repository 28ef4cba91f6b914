/*
 * Data row for a named process tied to a Product_code in a project, with an int Process_Seq and a
 * string Process_Type; its properties use PascalCase, unlike the sibling entities.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_process : ConfigEntityBase
	{
		//Auto-generated
		public string Process_name { get; set; }
		public string Product_code { get; set; }
		public int Process_Seq { get; set; }
		public string Process_Type { get; set; }
		public int ProjectId { get; set; }
	}
}
