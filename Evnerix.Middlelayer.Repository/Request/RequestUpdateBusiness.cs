/*
 * Inherits every RequestAddBusiness field and rule, adding the business id with IDNotNull as its
 * Required message.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateBusiness : RequestAddBusiness
    {
        /// <summary>
        /// 供应商ID
        /// </summary>
        [Required(ErrorMessage = "IDNotNull")]
        public int id { get; set; }
    }
}
