/*
 * Request body carrying one image as a string for a thumbnail upload.
 */
namespace Evnerix.Middlelayer.TpmRepository.Request {
    public class RequestUploadThumbnail {
        public string image { get; set; }
    }
}
