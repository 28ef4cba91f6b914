using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// One menu entry with its link, target and needed permission.
    /// </summary>
    public class menu {
        public string name { get; set; }
        public string href { get; set; }
        public string target { get; set; }
        public string permission { get; set; }

    }

}
