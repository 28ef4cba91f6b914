/*
 * Carries an int array named plannid and a string array instruction_mid; both stay null when the
 * request omits them.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    public class RequestAddPlanTime
    {

        public int[] plannid { get; set; }
        public string[] instruction_mid { get; set; }
    }
}
