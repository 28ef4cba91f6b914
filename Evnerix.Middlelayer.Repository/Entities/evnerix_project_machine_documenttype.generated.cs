/*
 * Data row for a project's document type, recording its title, creator, create_time as a DateTime,
 * and the editor as an int id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_machine_documenttype : ConfigEntityBase
	{
		//Auto-generated
		public string title { get; set; }
		public int creator { get; set; }
		public DateTime create_time { get; set; }
		public int editor { get; set; }
		public int projectid { get; set; }
	}
}
