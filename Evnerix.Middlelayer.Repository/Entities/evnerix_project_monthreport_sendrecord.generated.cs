/*
 * Data row recording one send of a report config: the send time, file path, raw file bytes and who
 * accepted it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_monthreport_sendrecord : ConfigEntityBase
	{
		//Auto-generated
		public int config_id { get; set; }
		public DateTime send_time { get; set; }
		public string file_path { get; set; }
		/// <summary>
		/// file_content has no default, so it is null until bytes are assigned; accept_mid and
		/// accept_usernames default to 0 and an empty string.
		/// </summary>
		public byte[] file_content { get; set; }
		public int accept_mid { get; set; } = 0;
		public string accept_usernames { get; set; } = string.Empty;
	}
}
