using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// A new department: id/pid are the client's ids linking parents and children; isNewParent "0" starts a subtree under the existing section pid.
    /// </summary>
    public class AddProjectLevelSection
    {
        public int id { get; set; }
        public int pid { get; set; }
        public int levelid { get; set; }
        public string name { get; set; }
        public string isNewParent { get; set; }
    }
}
