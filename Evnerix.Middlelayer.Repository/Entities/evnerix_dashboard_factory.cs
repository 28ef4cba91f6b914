/*
 * Named dashboard factory entry belonging to a project_id, with an integer sorting column.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_dashboard_factory : ConfigEntityBase
    {
        public evnerix_dashboard_factory()
        {

        }
        public String name { get; set; }
        public int project_id { get; set; }
        public int sorting { get; set; }
    }
}
