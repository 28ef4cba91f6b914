/*
 * Machine lifecycle event kinds from 1 to 7: fixed-asset entry, repair, maintenance, move,
 * outsourcing, scrap and other.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum MachineNodeName
    {
        [Description("入固")]
        Create = 1,

        [Description("维修")]
        Repair = 2,

        [Description("维护")]
        Maintenance = 3,

        [Description("移动")]
        Move = 4,

        [Description("委外")]
        Outsourcing = 5,

        [Description("报废")]
        Scrap = 6,

        [Description("其他")]
        Other = 7
    }
}
