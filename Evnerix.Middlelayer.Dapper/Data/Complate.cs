/*
 * Holds an integer id, a DateTime t and a barcode string, with no logic.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
    public class Complate
    {
        public int id { get; set; }
        public DateTime t { get; set; }
        public string barcode { get; set; }
    }
}
