using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Evnerix.ApiCommon.Utilities
{
    /// <summary>
    /// Writes a member declared as System.Enum (the msg of the result types) as its error code.
    /// </summary>
    public class EnumValueConverter : JsonConverter<Enum>
    {
        public override Enum Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            => throw new NotSupportedException();

        public override void Write(Utf8JsonWriter writer, Enum value, JsonSerializerOptions options)
            => writer.WriteNumberValue(Convert.ToInt64(value));
    }
}
