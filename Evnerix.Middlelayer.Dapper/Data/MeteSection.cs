/*
 * Holds three strings, Code, Type and Name, with no logic.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
   public class MeteSection
    {
        public string Code { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
    }
}
