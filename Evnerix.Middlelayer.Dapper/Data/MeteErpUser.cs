/*
 * Filled by ErpRepository.GetMeteUser from CMSMV: MV001 to work_code, MV002 to name, MV004 to
 * sectionid, MV007 to sex and MV016 to mobile.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
    public class MeteErpUser
    {
        public string work_code { get; set; }
        public string name { get; set; }
        public int sectionid { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
        public int sex { get; set; }
        public string mobile { get; set; }
    }
}
