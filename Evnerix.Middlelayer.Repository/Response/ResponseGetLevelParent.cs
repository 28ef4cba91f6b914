/*
 * Extends ResponseIdTitle with the parent id of the item.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetLevelParent : ResponseIdTitle
    {        
        /// <summary>
        /// 父级ID
        /// </summary>
        public int parentid { get; set; }

    }
}
