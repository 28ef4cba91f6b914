/*
 * Filled by ErpRepository.GetMeteMaterial from INVMB columns aliased to these names; both dates
 * arrive as trimmed strings.
 */
namespace Evnerix.Middlelayer.Dapper.Data
{
    public class MeteErpMaterial
    {
        public string name { get; set; }
        public string pn { get; set; }
        public string spec { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
        public int typeid { get; set; }
    }
}
