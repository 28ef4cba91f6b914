/*
 * Holds one user's mid, name and work code.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    //查询全部生产相关的人员
    public class ResponseGetProductionUser
    {
        public int mid { get; set; }
        public string name { get; set; }
        public string work_code { get; set; }
    }
}
