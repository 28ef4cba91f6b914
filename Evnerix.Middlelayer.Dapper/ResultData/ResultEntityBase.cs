/*
 * Base for result entities; it gives each one an integer id that the Key attribute marks as its
 * primary key.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    public abstract class ResultEntityBase
    {
        [Key]
        public int id { get; set; }
    }

}
