/*
 * Filled by ErpRepository.GetNorredexMaterialType from INVMA: MA001 to parentid, MA002 to tcode
 * and MA003 to name.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
  public  class NorredexErpMaterialType
    {
        public string tcode { get; set; }
        public string name { get; set; }
        public int parentid { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
    }
}
