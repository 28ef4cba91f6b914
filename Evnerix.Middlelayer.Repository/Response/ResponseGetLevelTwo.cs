/*
 * Carries a single section id and no other fields.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetLevelTwo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int section_id { get; set; }
    }
}
