/*
 * Data row placing an item under a parent_id in a project's product structure, with its itemtype
 * as a ComboxItem, an itemcount, the user who set it and a DateTime.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Common.ModuleEnum;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_product_structure : ConfigEntityBase
	{
		//Auto-generated
		public int projectid { get; set; }
		public int parent_id { get; set; }
		public int itemid { get; set; }
		public ComboxItem itemtype { get; set; }
		public int itemcount { get; set; }
		public int user { get; set; }
		public DateTime datetime { get; set; }
	}
}
