/*
 * City row with name and code strings plus a province_code string.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_location_city : ConfigEntityBase
    {
        public evnerix_location_city()
        {

        }
        public String name { get; set; }
        public String code { get; set; }
        public String province_code { get; set; }
    }
}
