/*
 * Level row with title, description, an integer parentid and a sorting value.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_level : ConfigEntityBase
    {
        public evnerix_level()
        {

        }
        public String title { get; set; }
        public String description { get; set; }
        public int parentid { get; set; }
        /// <summary>
        /// Explicitly 0, the same as the int default.
        /// </summary>
        public int sorting { get; set; } = 0;
    }
}
