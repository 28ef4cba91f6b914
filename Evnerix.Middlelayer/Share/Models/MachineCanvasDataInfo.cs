/*
 * Pairs one datetime string with one MachineSateCount value as a single data point.
 */
namespace Evnerix.Middlelayer.Share.Models
{
    public class MachineCanvasDataInfo
    {
        public string datetime { get; set; }
        public MachineSateCount data { get; set; }
    }
}
