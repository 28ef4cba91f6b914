/*
 * Source of a traced file: incoming material inspection is 1 and submitted inspection is 2.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum FileTraceType
    {
        [Description("进料检验")]
        InComingMaterial = 1,

        [Description("送检检验")]
        SendTest= 2,
    }
}
