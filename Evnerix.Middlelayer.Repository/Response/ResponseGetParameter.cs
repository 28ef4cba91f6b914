/*
 * Describes one parameter with its name, module, type, unit, category, code, id and description,
 * plus the list of key-value choices it offers.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Request;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetParameter
    {
        public string name { get; set; }
        public string module { get; set; }

        public int type { get; set; }
        public string unit { get; set; }
        public string category { get; set; }
        public string code { get; set; }
        public List<RequestKeyValue> selectValue { get; set; }

        public int id { get; set; }

        public string description { get; set; }

        /// <summary>
        /// Creates an empty choice list, so selectValue is not null on a new object.
        /// </summary>
        public ResponseGetParameter(){
            selectValue = new List<RequestKeyValue>();
        }
    }
}
