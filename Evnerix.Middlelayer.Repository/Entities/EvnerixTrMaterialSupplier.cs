/*
 * Link row pairing a material id with a supplier id within a project, plus inherited id and
 * status.
 */
namespace Evnerix.Middlelayer.Repository.Entities
{
    public class EvnerixTrMaterialSupplier : ConfigEntityBase
    {
        public EvnerixTrMaterialSupplier()
        {

        }
        public int material_id { get; set; }
        public int supplier_id { get; set; }
        public int projectId { get; set; }
    }
}
