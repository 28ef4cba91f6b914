/*
 * Holds a Name, an Item and an integer Qty, with no logic.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
    public class NorredexErpBom
    {
        public string Name { get;set; }
        public string Item { get;set; }
        public int Qty { get; set; }
    }
}
