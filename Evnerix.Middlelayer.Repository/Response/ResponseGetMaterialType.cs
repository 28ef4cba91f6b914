/*
 * Holds one material type with its parent id, a pid_value string, a type code and a name; pid
 * links each entry to its parent.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetMaterialType
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 父级ID
        /// </summary>
        public int pid { get; set; }

        public string pid_value { get; set; }

        public string tcode { get; set; }

        public string name { get; set; }

    }
}
