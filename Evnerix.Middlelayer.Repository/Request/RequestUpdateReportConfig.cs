/*
 * Extends RequestAddReportConfig with an integer id that has no validation attribute.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateReportConfig : RequestAddReportConfig
    {
        /// <summary>
        /// Id
        /// </summary>
        public int id { get; set; }
    }
}
