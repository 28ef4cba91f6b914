/*
 * Holds one pressure-and-temperature reading as public properties with no serialization
 * attributes. Six members are integers and four are strings, pressure and temperature among them,
 * so those readings stay as text.
 */
namespace Evnerix.Middlelayer.Redis.RedisEntities
{
    public class CNCPressureTemperature : RedisEntityBase
    {
        public int cid { get; set; }
        public int pid { get; set; }
        public int counter { get; set; }
        public int flag { get; set; }
        public int opm { get; set; }
        public int mn { get; set; }
        public string pressure { get; set; }
        public string temperature { get; set; }
        public string t { get; set; }
        public string mould { get; set; }
    }
}
