/*
 * Gives one section's place in a product route: the section id and name, its order number and its
 * cycle time.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetProductRouteInfo
    {
        public int sectionid { get; set; }

        public string sectionname { get; set; }
        /// <summary>
        /// 工位顺序
        /// </summary>
        public int serialnumber { get; set; }
        /// <summary>
        /// 周期时间
        /// </summary>
        public int cycletime { get; set; }
    }
}
