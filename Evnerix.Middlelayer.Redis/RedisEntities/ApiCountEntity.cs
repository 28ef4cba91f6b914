namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    /// <summary>
    /// Count of successful calls of one url.
    /// </summary>
    public class ApiSuccessEntity
    {
        public string url { get; set; }
        public int count { get; set; }
        public string lastupdatetime { get; set; }
    }

    /// <summary>
    /// One failed call.
    /// </summary>
    public class ApiFailedEntity
    {
        public string url { get; set; }
        public string msg { get; set; }
        public string error { get; set; }
        public string parameter { get; set; }
        public string time { get; set; }
        public int userid { get; set; }
    }
}
