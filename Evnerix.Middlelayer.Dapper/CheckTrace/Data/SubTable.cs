/*
 * Registry row for one split table, named in lowercase to match the registry columns that
 * GetSubTableInfo reads with select *; endid defaults to 0, as its column does.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Dapper.CheckTrace.Data
{
    public class SubTable
    {
        public int id { get; set; }
        public string name { get; set; }
        public string tablename { get; set; }
        public long startid { get; set; } = 0;
        public long endid { get; set; } = 0;
        public DateTime validtime { get; set; }
        public DateTime createtime { get; set; }
        public int status { get; set; } = 1;
    }
}
