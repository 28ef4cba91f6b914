/*
 * Carries the integer id of the business to delete, with IDNotNull as its Required message.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestDelBusiness
    {
        /// <summary>
        /// 供应商ID
        /// </summary>
        [Required(ErrorMessage = "IDNotNull")]
        public int id { get; set; }
    }
}
