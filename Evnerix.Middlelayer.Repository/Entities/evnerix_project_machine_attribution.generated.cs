/*
 * Data row attaching a machine to a parent and an attribution within a project, with a name,
 * station, creator and sparepart_id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Common.Helpers;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_machine_attribution : ConfigEntityBase
	{
		/// <summary>
		/// Stamps createtime with UnixTimeHelper.GetNow() at construction, so a new instance
		/// carries that value unless a caller or a mapper overwrites it later.
		/// </summary>
		public evnerix_project_machine_attribution()
		{
			createtime = UnixTimeHelper.GetNow();
		}

		//Auto - generated
		public int projectid { get; set; }
		public int machine { get; set; }
		public int parent { get; set; }
		public int attribution { get; set; }
		public string name { get; set; }
		public int station { get; set; }
		public int createtime { get; set; }
		public int creator { get; set; }
		public int sparepart_id { get; set; }
	}
}
