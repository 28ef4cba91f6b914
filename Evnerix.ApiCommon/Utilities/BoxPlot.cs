/*
 * Computes five box-plot values from a list of numbers: minimum, lower quartile, median, upper
 * quartile and maximum. Returns null for a null list or one with four or fewer items.
 */
using System;
using System.Collections.Generic;
using Evnerix.Middlelayer.Common.ModuleEnum;

namespace Evnerix.ApiCommon.Utilities
{
    public class BoxPlot
    {
        public static object CalcBoxPlot(List<double> item)
        {
            if (item != null && item.Count > 4)
            {
                var count = item.Count;
                // Sorts the caller's list in place, so the caller sees it reordered.
                item.Sort();

                // Nearest-rank quartiles use index ceil(count*p)-1. With 5 items the indices are
                // 1, 2 and 3, so [1,2,3,4,5] gives [1,2,3,4,5].
                var firstQuartile = item[(int)Math.Ceiling(count * 0.25) - 1];
                var medianNumber = item[(int)Math.Ceiling(count * 0.5) - 1];
                var thirdQuartile = item[(int)Math.Ceiling(count * 0.75) - 1];

                return new List<object>
                {
                    item[0],
                    firstQuartile,
                    medianNumber,
                    thirdQuartile,
                    item[count - 1]
                };
            }

            return null;
        }
    }
}
