/*
 * County row with name and code strings plus a city_code string.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_location_county : ConfigEntityBase
    {
        public evnerix_location_county()
        {

        }
        public String name { get; set; }
        public String code { get; set; }
        public String city_code { get; set; }
    }
}
