/*
 * Extends ResponseIdTitle with a level id for each item.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetLevelSection : ResponseIdTitle
    {
        /// <summary>
        /// 层级ID
        /// </summary>
        public int levelid { get; set; }

    }
}
