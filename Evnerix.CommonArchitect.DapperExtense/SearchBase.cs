/*
 * Holds the word-search switch and name, plus raw SQL text with its parameters; SearchPagination
 * extends it, so these names count as default search properties.
 */
using System.Collections.Generic;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public partial class SearchBase
    {
        public bool IsWordSearch { get; set; }
        public string WordSearchName { get; set; }

        public bool isSqlVar { get; set; }
        public string SqlVarText { get; set; }
        public Dictionary<string, object> SqlParams { get; set; }
    }
}
