/*
 * Industry row with a name and an integer firstid, plus the inherited id and status.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_industry_second : ConfigEntityBase
    {
        public evnerix_industry_second()
        {

        }
        public String name { get; set; }
        public int firstid { get; set; }
    }
}
