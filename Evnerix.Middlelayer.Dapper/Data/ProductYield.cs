/*
 * Pairs a programCode string with an integer yield, with no logic.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
    public class ProductYield
    {
        public string programCode { get; set; }

        public int yield { get; set; }
    }
}
