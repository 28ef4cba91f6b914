/*
 * Holds one tool or device, its title and the section it is bound to, with attribute telling the
 * two apart.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetSectionMachine
    {
        public int id { get; set; }

        public string title { get; set; }
        /// <summary>
        /// 1 工具 2 设备
        /// </summary>
        public int attribute { get; set; }

        /// <summary>
        /// 绑定工位ID
        /// </summary>
        public int section { get; set; }
    }
}
