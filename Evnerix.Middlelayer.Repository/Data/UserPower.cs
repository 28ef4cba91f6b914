/*
 * A flat power row whose parent link is by text, through parent and parentvalue, rather than by an
 * int id.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 权限 row; Checked is "1" when the role holds the power.
    /// </summary>
    public class UserPower
    {
        public int id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string value { get; set; }
        public string parent { get; set; }
        public string parentvalue { get; set; }
        public int type { get; set; }
        public int sorting { get; set; }
        public string icon { get; set; }
        public string url { get; set; }
        /// <summary>
        /// Checked is a string, so compare it with "1" instead of treating it as a bool.
        /// </summary>
        public string Checked { get; set; }
    }
}
