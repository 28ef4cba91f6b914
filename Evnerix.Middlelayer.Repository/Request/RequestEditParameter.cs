/*
 * Extends RequestAddParameter with the integer id of the parameter to edit.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestEditParameter : RequestAddParameter
    {
        /// <summary>
        /// Id
        /// </summary>
        public int id { get; set; }
    }
}
