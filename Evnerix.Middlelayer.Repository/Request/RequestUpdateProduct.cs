/*
 * Extends RequestAddProduct with the integer id of the record, keeping every base field and rule.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateProduct : RequestAddProduct
    {
        /// <summary>
        /// 物料ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
