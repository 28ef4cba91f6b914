/*
 * Join row that links one section (section_id) to one machine (machine_id), with no other fields
 * of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_level_section_machine : ConfigEntityBase
	{
		//Auto-generated
		public int section_id { get; set; }
		public int machine_id { get; set; }
	}
}
