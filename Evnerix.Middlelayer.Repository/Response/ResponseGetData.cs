/*
 * Bundles a list of section trees with a layout string, a lamp status that defaults to 0, and a
 * list of fix paths.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetData
    {
        
        public List<ResponseGetSectionTree> data { get; set; }

        public string layout { get; set; }

        public int lampStatus { get; set; } = 0;

        public List<RequestFixs> fixPath { get; set; }
    }
}
