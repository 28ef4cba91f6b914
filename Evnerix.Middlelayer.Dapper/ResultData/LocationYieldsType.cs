/*
 * Carries a single integer type value read back from a query.
 */
namespace Evnerix.Middlelayer.Dapper.ResultData
{
    public class LocationYieldsType
    {

        public int type { get; set; }

    }
}
