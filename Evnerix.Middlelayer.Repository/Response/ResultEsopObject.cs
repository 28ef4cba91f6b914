using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// Users with the process id and step number.
    /// </summary>
    public class ResultEsopObject
    {
        public List<string> mid { get; set; }
        public int processid { get; set; }
        public int step { get; set; }
    }
}
