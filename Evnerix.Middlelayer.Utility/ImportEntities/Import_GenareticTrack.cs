/*
 * Models the results of a product serial-number tracking analysis as station records, each holding
 * item/value pairs plus product, order and line details. GeneralTrackingSnFL keeps its heads and
 * bodies as flat station lists. GeneralTrackingSnResultFL instead groups body cells into numbered
 * rows.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// 产品序列号追踪分析
    /// </summary>
    public class GeneralTrackingSnFL
    {
        public List<TrackingSnStationFL> Heads { get; set; }
        public List<TrackingSnStationFL> Bodys { get; set; }
    }
    /// <summary>
    /// Pairs a row number with that row's station cells; it is the row unit of
    /// GeneralTrackingSnResultFL.Bodys.
    /// </summary>
    public class TrackingSnStationUIFL
    {
        public int RowNo { get; set; }
        public List<TrackingSnStationFL> RowsCols { get; set; }
    }
    public class GeneralTrackingSnResultFL
    {
        public List<TrackingSnStationFL> Heads { get; set; }
        public List<TrackingSnStationUIFL> Bodys { get; set; }

        /// <summary>
        /// Starts both lists empty rather than null, so callers can add heads and rows at once;
        /// GeneralTrackingSnFL has no constructor, so its lists start null.
        /// </summary>
        public GeneralTrackingSnResultFL()
        {
            Heads = new List<TrackingSnStationFL>();
            Bodys = new List<TrackingSnStationUIFL>();
        }
    }

    public class TrackingSnStationFL
    {
        public int Row { get; set; }

        public string Sn { get; set; }

        public int Section { get; set; }

        public string Station { get; set; }

        /// <summary>
        /// Per-station item/value pairs; null until assigned.
        /// </summary>
        public List<ItemDtsFL> Items { get; set; }

        public string ProductCode { get; set; }
        public string ProductNmae { get; set; }
        public string spec { get; set; }
        public string Line { get; set; }
        public string WO { get; set; }
        public int install_count { get; set; }

        public string ordernumber { get; set; }
        public int quantity { get; set; }
        public string delivery_time { get; set; }
    }

    /// <summary>
    /// One item name with its value, both kept as strings.
    /// </summary>
    public class ItemDtsFL
    {
        public string Item { get; set; }
        public string Values { get; set; }
    }
}
