/*
 * Industry row holding only a name, plus the inherited id and status.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_industry_first : ConfigEntityBase
    {
        public evnerix_industry_first()
        {

        }
        public String name { get; set; }
    }
}
