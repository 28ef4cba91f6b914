/*
 * Request naming tb, icol and vcol, each required; label, condition and distinct are optional
 * strings left null when absent.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RquestFillOption
    {
        [Required(ErrorMessage = "tb required")]
        public string tb { get; set; }
    
        [Required(ErrorMessage = "icol required")]
        public string icol { get; set; }
  
        [Required(ErrorMessage = "vcol required")]
        public string vcol { get; set; }
 
        public string label { get; set; }
  
        public string condition { get; set; }
      
        /// <summary>
        /// distinct is a string here, not a bool.
        /// </summary>
        public string distinct { get; set; }
    }	
}
