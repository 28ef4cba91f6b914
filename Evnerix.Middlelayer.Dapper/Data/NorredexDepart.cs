/*
 * Holds a Code and Name string pair with no logic.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
   public class NorredexDepart
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
