/*
 * Data row for one spare part record in a project, carrying number, price and sum_price, supplier,
 * machine, IO_type, is_exchange, order_code, record_code and relation_repair.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_sparepart_recordEx : ConfigEntityBase
	{
		//Auto-generated
		public int projectid { get; set; }
		/// <summary>
		/// Every field except projectid has a default, 0 or an empty string, so a new record has no
		/// null strings.
		/// </summary>
		public int sparepartid { get; set; } = 0;
		public int create_time { get; set; } = 0;
		public int create_mid { get; set; } = 0;
		public int machineid { get; set; } = 0;
		public int type { get; set; } = 0;
		public int number { get; set; } = 0;
		public string supplier { get; set; } = string.Empty;
		/// <summary>
		/// operate_mid is a string while create_mid is an int.
		/// </summary>
		public string operate_mid { get; set; } = string.Empty;
		public double price { get; set; } = 0;
		public double sum_price { get; set; } = 0;
		public int IO_type { get; set; } = 0;
		public int is_exchange { get; set; } = 0;
		public string order_code { get; set; } = string.Empty;
		public string remark { get; set; } = string.Empty;
		/// <summary>
		/// last_sku is a float, and price and sum_price are doubles; nothing here derives sum_price
		/// from price and number.
		/// </summary>
		public float last_sku { get; set; } = 0;
		public string record_code { get; set; } = string.Empty;
		public int relation_repair { get; set; } = 0;
	}
}
