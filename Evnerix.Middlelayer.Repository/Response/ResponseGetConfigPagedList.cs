/*
 * Holds one row of a paged config list: id, name, cycle, user info text, first date, remark and a
 * setting number.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetConfigPagedList
    {
        public int id { get; set; }
        public string name { get; set; }
        public int cycle { get; set; }
        public string user_info { get; set; }
        public string first_date { get; set; }
        public string remark { get; set; }
        public int setting { get; set; }
    }
}
