/*
 * Chooses whether a record targets a station (1) or a person (2).
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PersonStation
    {
        [Description("工位")]
        Station = 1,
        [Description("人员")]
        Person = 2
    }
}
