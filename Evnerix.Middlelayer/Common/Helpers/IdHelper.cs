/*
 * Creates a random identifier from a fresh GUID in the form named by the type argument: 32
 * uppercase hex digits for string, the first 8 GUID bytes read as a long for long, or the raw
 * 16-byte array for byte[]. Any other type throws InvalidOperationException.
 */
using System;

namespace Evnerix.Middlelayer.Common.Helpers
{
    public static class IdHelper
    {
        public static T Generate<T>()
        {
            var type = typeof(T);
            var guid = Guid.NewGuid();
            if (typeof(T) == typeof(string))
            {
                return (T)(object)guid.ToString("N").ToUpper();
            }
            var buffer = guid.ToByteArray();
            if (typeof(T) == typeof(long))
            {
                var value = BitConverter.ToInt64(buffer, 0);
                return (T)Convert.ChangeType(value, type);
            }

            if (typeof(T) == typeof(byte[]))
            {
                return (T)Convert.ChangeType(buffer, type);
            }

            throw new InvalidOperationException($"Operation [Generate<{type.Name}>] is not supported.");
        }
    }
}
