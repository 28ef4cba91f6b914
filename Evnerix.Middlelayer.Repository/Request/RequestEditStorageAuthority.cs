/*
 * Reuses every field of RequestAddStorageAuthority and adds the integer id of the edited record.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestEditStorageAuthority : RequestAddStorageAuthority
    {
        /// <summary>
        /// Id
        /// </summary>
        public int id { get; set; }
    }
}
