/*
 * Paging defaults are page 1 and pagesize 10; these are public fields, not properties.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestPageBase
    {
        public int page = 1;
        public int pagesize = 10;
    }
}
