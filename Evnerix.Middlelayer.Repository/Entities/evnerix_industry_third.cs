/*
 * Industry row with a name and integer firstid and secondid, plus the inherited id and status.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_industry_third : ConfigEntityBase
    {
        public evnerix_industry_third()
        {

        }
        public String name { get; set; }
        public int firstid { get; set; }
        public int secondid { get; set; }
    }
}
