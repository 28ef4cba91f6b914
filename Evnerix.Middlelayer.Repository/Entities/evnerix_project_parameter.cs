/*
 * A parameter definition of one project; type chooses how its value is entered, and the string
 * members start empty.
 */
namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 参数: type 1 text, 2 drop-down (values in evnerix_project_parameter_extend), 3 date.
    /// </summary>
    public class evnerix_project_parameter : ConfigEntityBase
    {
        public int project_id { get; set; }
        public string category { get; set; } = string.Empty;
        public string code { get; set; } = string.Empty;
        public string module { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
        public string unit { get; set; } = string.Empty;
        /// <summary>
        /// Nothing here rejects a type other than 1, 2 or 3.
        /// </summary>
        public int type { get; set; }
        public string description { get; set; } = string.Empty;
    }
}
