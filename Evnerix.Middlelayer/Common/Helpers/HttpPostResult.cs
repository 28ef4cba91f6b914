/*
 * Holds an integer result code in ret and a string payload in data.
 */
namespace Evnerix.Middlelayer.Common.Helpers
{
    public  class HttpPostResult
    {
        public int  ret { get; set; }
        public string data { get; set; }
    }
}
