/*
 * Rest period for one machine in a section, with a TimeType kind and begin and end times as
 * strings.
 */
using Evnerix.Middlelayer.Common;

namespace Evnerix.Middlelayer.Share.Models
{
    public class MachineRestInfo
    {
        public int MachineId { get; set; }
        public int SectionId { get; set; }
        public Common.ModuleEnum.TimeType TimeType { get; set; }
        public string BingTime { get; set; }
        public string EndTime { get; set; }
    }
}
