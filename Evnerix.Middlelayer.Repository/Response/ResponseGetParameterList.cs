/*
 * Holds the same fields as ResponseGetParameter except the selectValue choice list, and so needs
 * no constructor.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetParameterList
    {
        public string name { get; set; }
        public string module { get; set; }

        public int type { get; set; }
        public string unit { get; set; }
        public string category { get; set; }
        public string code { get; set; }

        public int id { get; set; }

        public string description { get; set; }
    }
}
