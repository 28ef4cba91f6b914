/*
 * Event result codes: 0 is default, 1 OK, 2 NG, 3 scrapped in processing and 4 scrapped for
 * material.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum EvenNoEnum
    {
        [Description("默认")]
        Default = 0,

        [Description("OK")]
        OK = 1,
        [Description("NG")]
        NG = 2,

        [Description("工废")]
        PieceScrapped = 3,

        [Description("料废")]
        MaterialScrapped = 4
    }
}
