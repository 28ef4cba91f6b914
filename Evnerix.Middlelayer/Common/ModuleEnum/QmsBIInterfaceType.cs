/*
 * Maps chart kinds 1 to 14 to the text name held in each member's Description.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
	public enum QmsBIInterfaceType
	{
        [Description("ActivatePlotControl")] IMR_Plot = 1,

        [Description("ActivatePlotMRControl")] IMR_PlotMR = 2,

        [Description("ActivatePlotXbarControl")] XBarR_Plot = 3,

        /// <summary>
        /// This Description ends with a trailing space, which any exact text match must include.
        /// </summary>
        [Description("ActivatePlotXbarMRControl ")] XBarR_MRPlot = 4,

        [Description("ActivatePlotPControl")] PlotP =5,

        [Description("ActivatePlotUControl")] PlotU=6,

        [Description("ActivatePlotTS")] TimeSeries=7,

        [Description("ActivatePlotPpk")] LiuHeYi_ActivatePlotPpk=8,

        [Description("ActivatePlotProb")] LiuHeYi_ActivatePlotProb=9,

        [Description("ActivatePlotScatterGroup")] LiuHeYi_ActivateScatterGroup =10,

        [Description("ActivatePlotCpk")] LiuHeYi_ActivatePlotCpk=11,

        /// <summary>
        /// SPC_Statistics carries the same text as LiuHeYi_ActivatePlotPpk, so a lookup by that
        /// text finds two members.
        /// </summary>
        [Description("ActivatePlotPpk")] SPC_Statistics=12,

        [Description("ActivatePlotCorr")] Correlation=13,

        [Description("RelationAnalysis")] RelationAnalysis =14,
    }
}
