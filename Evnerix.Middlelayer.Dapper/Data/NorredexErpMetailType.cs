/*
 * Holds an integer Code and a Name string, with no logic.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
    public class NorredexErpMetailType
    {
        public int Code { get; set; }
        public string Name { get; set; }
    }
}
