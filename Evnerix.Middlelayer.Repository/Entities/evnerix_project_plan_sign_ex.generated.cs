/*
 * Data row marking a sign entry for one machine in a project, with the creating user id and an int
 * create_time.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_project_plan_sign_ex : ConfigEntityBase
    {
        public int create_mid { get; set; }
        public int machine_id { get; set; }
        public int create_time { get; set; }
        public int projectid { get; set; }
    }
}
