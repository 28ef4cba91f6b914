/*
 * Carries section, working group, user and machine identifiers as strings; each is required, so
 * validation fails with its own error message when any one is missing or empty.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestSetWorkingMachine
    {
        [Required(ErrorMessage = "SectionIsEmpty")]
        public string section_id { get; set; }

        [Required(ErrorMessage = "WorkingGroupIsEmpty")]
        public string workgroup_id { get; set; }

        [Required(ErrorMessage = "UserIsEmpty")]
        public string user_mids { get; set; }

        [Required(ErrorMessage = "MachineIsEmpty")]
        public string machine_ids { get; set; }
    }
}
