/*
 * Turns string lists and JSON arrays into rows of two objects, mostly [position, value], for
 * callers that expect index/value pairs. The FormatList and ArryFormat overloads that take a count
 * keep only the last count items and renumber them from 0. The overloads without a count number
 * every item. ArryLastCount does the same trimming on a plain string array. Null or empty input
 * gives an empty row list, except where a method reads its argument without checking.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Evnerix.Middlelayer.Common.Helpers
{
    public class JArryHelper
    {
        public static List<List<object>> FormatList(List<string> list, int count)
        {
            if (list == null || list.Count == 0)
                return new List<List<object>>();
            List<List<object>> rows = new List<List<object>>();
            // Example: five items with count 3 give rows [0, list[2]], [1, list[3]] and [2,
            // list[4]]. With count 0 the loop never runs and the result is empty.
            if (list.Count > count)
            {
                int i = 0;
                for (int j = list.Count - count; j < list.Count; j++)
                {
                    rows.Add(new List<object>
                    {
                        i,
                        list[j],
                    });
                    i++;
                }
                return rows;
            }
            // When count is at least the list length, every item is kept under its own index.
            for (int j = 0; j < list.Count; j++)
            {
                rows.Add(new List<object>
                {
                    j,
                    list[j],
                });
            }
            return rows;
        }
        public static List<List<object>> ArryFormat(JArray list, int count)
        {
            if (list == null || list.Count == 0)
                return new List<List<object>>();
            List<List<object>> rows = new List<List<object>>();
            // Same trimming and renumbering as FormatList, applied to JSON items, which are stored
            // in the rows as JToken values.
            if (list.Count > count)
            {

                int i = 0;
                for (int j = list.Count - count; j < list.Count; j++)
                {
                    rows.Add(new List<object>
                    {
                        i,
                        list[j],
                    });
                    i++;
                }

                return rows;
            }
            for (int j = 0; j < list.Count; j++)
            {
                rows.Add(new List<object>
                {
                    j,
                    list[j],
                });
            }
            return rows;
        }

        /// <summary>
        /// Returns the last count elements in a new array, or the same array instance when it has
        /// count or fewer elements. arry must not be null.
        /// </summary>
        public static string[] ArryLastCount(string[] arry, int count)
        {
            if (arry.Length > count)
            {
                string[] lastItems = new string[count];
                Array.ConstrainedCopy(arry, arry.Length - count, lastItems, 0, count);
                return lastItems;
            }
            return arry;

        }

        /// <summary>
        /// Puts each JSON item first and an empty string second, with no index column.
        /// </summary>
        public static List<List<object>> ArryFormatReson(JArray list)
        {
            if (list == null || list.Count == 0)
                return new List<List<object>>();
            List<List<object>> rows = new List<List<object>>();

            for (int j = 0; j < list.Count; j++)
            {
                rows.Add(new List<object>
                    {
                        list[j],
                        "",
                    });
            }
            return rows;
        }

        public static List<List<object>> ArryFormat(JArray list)
        {
            if (list == null || list.Count == 0)
                return new List<List<object>>();
            List<List<object>> rows = new List<List<object>>();

            for (int j = 0; j < list.Count; j++)
            {
                rows.Add(new List<object>
                    {
                        j,
                        list[j],
                    });
            }
            return rows;
        }
        public static List<List<object>> ArryFormat(List<string> list)
        {
            if (list == null || list.Count == 0)
                return new List<List<object>>();
            List<List<object>> rows = new List<List<object>>();

            for (int j = 0; j < list.Count; j++)
            {
                rows.Add(new List<object>
                    {
                        j,
                        list[j],
                    });
            }
            return rows;
        }

        /// <summary>
        /// This overload has no null or empty check, so list must not be null; an empty list still
        /// yields an empty result.
        /// </summary>
        public static List<List<object>> ArryFormat(List<object> list)
        {
            List<List<object>> rows = new List<List<object>>();

            for (int j = 0; j < list.Count; j++)
            {
                rows.Add(new List<object>
                    {
                        j,
                        list[j],
                    });
            }
            return rows;
        }

    }
}
