/*
 * Filled by ErpRepository.GetNorredexErpWo from MOCTA rows, and every field is a string, including
 * ExpectQty and ExpectDate. Userid takes the column aliased userid because Dapper matches names
 * ignoring case.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
    public class NorredexErpWo
    {
        public string Wo { get; set; }
        public string WoType { get; set; }
        public string ExpectQty { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string Spc { get; set; }
        public string Unit { get; set; }
        public string ExpectDate { get; set; }
        public string Userid { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
    }
}
