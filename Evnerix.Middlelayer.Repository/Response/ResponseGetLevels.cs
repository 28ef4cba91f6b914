/*
 * Holds one level: its title, its section id and a pair of integer x and y values.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetLevels
    {
        /// <summary>
        /// 层级名称
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 层级ID
        /// </summary>
        public int section_id { get; set; }
        public int x { get; set; }

        public int y { get; set; }
    }
}
