/*
 * Holds one material record of a project as plain properties with no behavior. Every string
 * property starts as an empty string and every number at zero, so a new instance carries no null
 * text until a caller assigns one.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 物料: manage_mode, unit, conv_unit and priority hold dictionary keys; supplier holds
    /// contact ids separated by commas.
    /// </summary>
    public class evnerix_tr_materials : ConfigEntityBase
    {
        public int projectId { get; set; }
        public int typeid { get; set; }
        public string name { get; set; } = string.Empty;
        public string spec { get; set; } = string.Empty;
        public string pn { get; set; } = string.Empty;
        public string supplier { get; set; } = string.Empty;
        public string manage_mode { get; set; } = string.Empty;
        public string unit { get; set; } = string.Empty;
        public string conv_unit { get; set; } = string.Empty;
        /// <summary>
        /// conv_proportion is text while price is a double, so any arithmetic on the conversion
        /// ratio needs a parse first.
        /// </summary>
        public string conv_proportion { get; set; } = string.Empty;
        public double price { get; set; }
        public int min_stock { get; set; }
        public int max_stock { get; set; }
        /// <summary>
        /// is_disable and is_first are int flags, not bool.
        /// </summary>
        public int is_disable { get; set; }
        public int is_first { get; set; }
        public string priority { get; set; } = string.Empty;
        public int exp { get; set; }
        public string desc { get; set; } = string.Empty;
        public string image { get; set; } = string.Empty;
        public int category { get; set; }
        /// <summary>
        /// Not nullable, so an unset value stays DateTime.MinValue.
        /// </summary>
        public DateTime transdatetime { get; set; }
    }
}
