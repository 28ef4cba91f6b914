/*
 * Filled by ErpRepository.GetNorredexErpUseGroup from CMSMJ, aliasing MJ001 to role_id and MJ002
 * to title.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
   public class MeteErpUseGroup
    {
        public string title { get; set; }
        public int role_id { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
    }
}
