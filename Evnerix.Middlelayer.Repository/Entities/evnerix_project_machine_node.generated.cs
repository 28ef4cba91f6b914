/*
 * Data row for one node entry of a machine in a project, with info text, time, cost and operator.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_machine_node : ConfigEntityBase
	{
		/// <summary>
		/// The constructor is empty, so every property starts at its type's default.
		/// </summary>
		public evnerix_project_machine_node()
		{
		}

		//Auto - generated
		public int node_name { get; set; }
		public string node_info { get; set; }
		/// <summary>
		/// node_time is a long and node_cost a decimal, wider types than the ints used elsewhere in
		/// these entities.
		/// </summary>
		public long node_time { get; set; }
		public decimal node_cost { get; set; }
		public int node_operator { get; set; }
		public int projectid { get; set; }
		public int machine { get; set; }
	}
}
