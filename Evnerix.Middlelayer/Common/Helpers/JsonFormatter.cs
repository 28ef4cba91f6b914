/*
 * Pretty-prints a JSON string in a single pass over its characters. It adds a newline and four
 * spaces per nesting level after opening brackets and commas and before closing brackets, plus a
 * space after each colon. A quoted flag, flipped on each unescaped double quote, leaves characters
 * inside strings untouched. Existing whitespace is copied as is, so input that is already indented
 * gains extra spaces.
 */
using System.Text;
using System.Linq;

namespace Evnerix.Middlelayer.Common.Helpers
{
    internal class JsonFormatter
    {
        private const string IndentString = "    ";

        public static string FormatJson(string str)
        {
            var indent = 0;
            var quoted = false;
            var sb = new StringBuilder();
            for (var i = 0; i < str.Length; i++)
            {
                var ch = str[i];
                switch (ch)
                {
                    case '{':
                    case '[':
                        sb.Append(ch);
                        if (!quoted)
                        {
                            sb.AppendLine();
                            System.Linq.Enumerable.Range(0, ++indent).ToList().ForEach((item) => sb.Append(IndentString));
                        }
                        break;
                    case '}':
                    case ']':
                        if (!quoted)
                        {
                            sb.AppendLine();
                            // Input that closes more brackets than it opened drives indent below
                            // zero, and Enumerable.Range then throws ArgumentOutOfRangeException.
                            System.Linq.Enumerable.Range(0, --indent).ToList().ForEach((item) => sb.Append(IndentString));
                        }
                        sb.Append(ch);
                        break;
                    case '"':
                        sb.Append(ch);
                        var escaped = false;
                        var index = i;
                        // Counts the backslashes just before the quote; an odd count means the
                        // quote is escaped. A quote after one backslash stays inside the string,
                        // while after two backslashes they escape each other and the quote closes
                        // the string.
                        while (index > 0 && str[--index] == '\\')
                            escaped = !escaped;
                        if (!escaped)
                            quoted = !quoted;
                        break;
                    case ',':
                        sb.Append(ch);
                        if (!quoted)
                        {
                            sb.AppendLine();
                            System.Linq.Enumerable.Range(0, indent).ToList().ForEach((item) => sb.Append(IndentString));
                        }
                        break;
                    case ':':
                        sb.Append(ch);
                        if (!quoted)
                            sb.Append(" ");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
