/*
 * Holds code, name, depart and section strings plus an integer Sex, with no logic.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
   public class NorredexUsers
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Depart { get; set; }
        public string Section { get; set; }
        public int Sex { get; set; }
    }
}
