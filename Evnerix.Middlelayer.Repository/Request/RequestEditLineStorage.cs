/*
 * Adds the line storage id to every field of RequestAddLineStorage for edits.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestEditLineStorage : RequestAddLineStorage
    {
        /// <summary>
        /// 线边库ID
        /// </summary>
        public int id { get; set; }
    }
}
