/*
 * JSON DateTime converter that writes values as yyyy-MM-dd HH:mm:ss with no offset and reads them
 * back with DateTime.Parse.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Evnerix.ApiCommon.Utilities
{
    public class DateTimeConverter : JsonConverter<DateTime>
    {
        public string DateTimeFormat { get; set; } = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// DateTime.Parse uses the current culture and throws on text it cannot parse.
        /// </summary>
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            => DateTime.Parse(reader.GetString());

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
            => writer.WriteStringValue(value.ToString(DateTimeFormat));
    }
}
