/*
 * A power tree node whose children starts as an empty list rather than null; @checked lets the
 * keyword checked serve as a member name.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 权限树节点.
    /// </summary>
    public class ResponseUserPower
    {
        public int id { get; set; }
        public string title { get; set; }
        public int type { get; set; }
        public bool expand { get; set; }
        public bool @checked { get; set; }
        public List<ResponseUserPower> children { get; set; } = new List<ResponseUserPower>();
    }
}
