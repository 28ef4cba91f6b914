/*
 * Canvas payload models: MachineCanvas wraps a time window, its total span and a per-machine
 * Canvas list that starts empty; SliceSummary pairs a status code with a percent string.
 */
using System.Collections.Generic;
using Evnerix.Middlelayer.Common;

namespace Evnerix.Middlelayer.Share.Models.Cnc
{
    public class MachineCanvas
    {
        public MachineCanvas()
        {
            canvas = new System.Collections.Generic.List<Canvas>();
        }

        public string startTime { get; set; }

        public string endTime { get; set; }

        public double total_time_span { get; set; }

        public IList<Canvas> canvas { get; set; }
    }

    public class SliceSummary
    {
        public int status { get; set; }

        public string percent { get; set; }
    }
}
