/*
 * Groups a list of RequestShiftList entries with two time strings.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 电子表单公共实体出参
    /// </summary>
    public class RequestShiftLists
    {
        public List<RequestShiftList> list { get; set; }
        /// <summary>
        /// timeOne and timeTwo stay unparsed strings.
        /// </summary>
        public string timeOne { get; set; }
        public string timeTwo { get; set; }
    }
}
