/*
 * Holds a Name and a Type string, with no logic.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
    public class NorredexErpMetails
    {
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
