/*
 * Carries one API-call history record as plain properties. The five string fields start as empty
 * strings and count starts at 1. userid starts null and dateTime starts at DateTime.MinValue.
 */
using System;

namespace Evnerix.Middlelayer.Redis.Model
{
    /// <summary>
    /// History of Api call  lastupdatetime
    /// </summary>
    public class ApiHistoryEntity
    {
        public string url { get; set; } = string.Empty;

        public string time { get; set; } = string.Empty;

        public string parameter { get; set; } = string.Empty;

        public string error { get; set; } = string.Empty;

        public string msg { get; set; } = string.Empty;

        public int count { get; set; } = 1;
        public string userid { get; set; }
        public DateTime dateTime { get; set; }
    }
}
