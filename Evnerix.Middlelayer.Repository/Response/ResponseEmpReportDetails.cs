/*
 * Carries one row of an employee report: the work location, machine and work code, the product and
 * route, OK and NG counts, working and foam hours, report time, user id and shift.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseEmpReportDetails
    {
        public string location { get; set; }//工位
        public string machinecode { get; set; }
        public string workcode { get; set; }//工号
        public string product { get; set; }
        public string routename { get; set; }
        public Int32 ok { get; set; }
        public Int32 ng { get; set; }
        public double workhours { get; set; }
        public double foam_hours { get; set; }
        public Int32 reportime { get; set; }
        public int uid { get; set; }//用户ID
        public Int32 shift { get; set; }
    }
}
