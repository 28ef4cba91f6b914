/*
 * Filled by ErpRepository.GetNorredexErpWoType from CMSMQ: MQ001 to Code and MQ002 to Name.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
    public class NorredexErpWoType
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
    }
}
