/*
 * Extends RequestAddDocument with the integer id of the document to update.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateDocument : RequestAddDocument
    {
        public int id { get; set; }
    }
}
