/*
 * Adds a company id, with CompanyIdIsEmpty as its Required message, to every field and rule of
 * RequestAddCompany.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateCompany : RequestAddCompany
    {
        /// <summary>
        /// 公司id
        /// </summary>
        [Required(ErrorMessage = "CompanyIdIsEmpty")]
        public int id { get; set; }
    }
}
