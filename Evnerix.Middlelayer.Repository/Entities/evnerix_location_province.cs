/*
 * Province row with name and code strings, plus the inherited id and status.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_location_province : ConfigEntityBase
    {
        public evnerix_location_province()
        {

        }
        public String name { get; set; }
        public String code { get; set; }
    }
}
