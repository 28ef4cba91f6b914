/*
 * A material list row in which the coded members (typeid, supplier, manage_mode, unit, conv_unit,
 * is_disable, is_first, priority) each sit beside a text member, while supplierdata can carry the
 * full supplier contact records.
 */
using System;
using System.Collections.Generic;
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 物料列表行: the *_value members hold the display texts of the dictionary keys.
    /// </summary>
    public class Material
    {
        public int id { get; set; }
        public string name { get; set; }
        public int typeid { get; set; }
        public string typeid_value { get; set; }
        public string spec { get; set; }
        public string pn { get; set; }
        public string supplier { get; set; }
        public string supplier_value { get; set; }
        /// <summary>
        /// Holds whole evnerix_wms_bussinese_contacts entities, unlike supplier and supplier_value,
        /// which are single strings.
        /// </summary>
        public List<evnerix_wms_bussinese_contacts> supplierdata { get; set; }
        public string manage_mode { get; set; }
        public string manage_mode_value { get; set; }
        public string unit { get; set; }
        public string unit_value { get; set; }
        public string conv_unit { get; set; }
        public string conv_unit_value { get; set; }
        /// <summary>
        /// conv_proportion is a string, so any conversion arithmetic has to parse it first.
        /// </summary>
        public string conv_proportion { get; set; }
        public double price { get; set; }
        /// <summary>
        /// The stock bounds are ints, and nothing here checks that min_stock is at most max_stock.
        /// </summary>
        public int min_stock { get; set; }
        public int max_stock { get; set; }
        public int is_disable { get; set; }
        public string is_disable_value { get; set; }
        public int is_first { get; set; }
        public string is_first_value { get; set; }
        public string priority { get; set; }
        public string priority_value { get; set; }
        public string exp { get; set; }
        public string desc { get; set; }
        public string image { get; set; }
        public int category { get; set; }
    }
}
