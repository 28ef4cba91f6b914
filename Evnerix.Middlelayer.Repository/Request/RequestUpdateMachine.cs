/*
 * Extends RequestAddMachine with machineid, the integer id of the machine being updated.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateMachine : RequestAddMachine
    {
        /// <summary>
        /// 机台ID
        /// </summary>
        public int machineid { get; set; }
    }
}
