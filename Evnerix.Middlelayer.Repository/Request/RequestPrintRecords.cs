/*
 * Wraps a list of RequestPrint items in a single Print property.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 电子表单公共实体
    /// </summary>
    public class RequestPrintRecords
    {
        public List<RequestPrint> Print { get; set; }
       
    }
}
