/*
 * Data row holding one string value for a user mid under the info key given by keyid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_user_info_value : ConfigEntityBase
	{
		//Auto-generated
		public int keyid { get; set; }
		public int mid { get; set; }
		public string value { get; set; }
	}
}
