/*
 * Data row holding one key and value string pair for a parameter (parameter_id) within a project.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_parameter_extend : ConfigEntityBase
	{
		//Auto-generated
		public int parameter_id { get; set; }
		public int project_id { get; set; }
		public string key { get; set; }
		public string value { get; set; }
	}
}
