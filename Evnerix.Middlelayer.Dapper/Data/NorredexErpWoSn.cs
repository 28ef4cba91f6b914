/*
 * Filled by ErpRepository.GetNorredexErpWoSns from PSMMC, with MC004 aliased to Sn and both dates
 * trimmed.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
    public class NorredexErpWoSn
    {
        public string WoType { get; set; }
        public string Wo { get; set; }
        public string Sn { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
    }
}
