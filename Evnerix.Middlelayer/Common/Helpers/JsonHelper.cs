/*
 * Converts between JSON text and objects with DataContractJsonSerializer. Both directions pass
 * every non-abstract class marked [DataContract] in the root type's assembly as known types, so
 * derived contract types from that assembly can appear where a base type is declared. The assembly
 * is scanned again on each call.
 */
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Linq;

namespace Evnerix.Middlelayer.Common.Helpers
{
    public static class JsonHelper
    {
        public static T DeserializerJsonResult<T>(string jsonResult)
        {
            // A null or empty string returns default(T) without parsing; any other text is read as
            // UTF-8.
            if (!string.IsNullOrEmpty(jsonResult))
            {
                using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonResult)))
                {
                    var rootType = typeof(T);
                    var contractTypes = rootType.Assembly.GetTypes().Where(t => !t.IsAbstract && t.IsClass && t.GetCustomAttributes(typeof(DataContractAttribute)).Any());
                    var jsonSerializer = new DataContractJsonSerializer(rootType, contractTypes);
                    return (T)jsonSerializer.ReadObject(ms);
                }
            }
            else
            {
                return default(T);
            }
        }

        public static string SerializerToJsonString<T>(this T instance)
        {
            // Uses the runtime type of instance rather than T, so a null instance fails at
            // GetType. The written bytes are decoded as UTF-8.
            var rootType = instance.GetType();
            var contractTypes = rootType.Assembly.GetTypes().Where(t => !t.IsAbstract && t.IsClass && t.GetCustomAttributes(typeof(DataContractAttribute)).Any());
            var jsonSerializer = new DataContractJsonSerializer(rootType, contractTypes);
            using (var ms = new MemoryStream())
            {
                jsonSerializer.WriteObject(ms, instance);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
