/*
 * Pairs a machine id with its machine type, which is held as text.
 */
namespace Evnerix.Middlelayer.Repository.Data {
    public class MachineTypes {
        public int MachineId { get; set; }
        public string MachineType { get; set; }
    }
}
