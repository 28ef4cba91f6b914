/*
 * Picks which numbering rule to build: serial number (0) or box number (1).
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum BuilderType
    {
        [Description("序列号规则")]
        Sn = 0,

        [Description("箱号规则")]
        Box = 1,
    }
}
