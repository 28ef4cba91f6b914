/*
 * Turns text into uppercase pinyin without tones, one syllable per Chinese character, and leaves
 * other characters as they are; any failure returns an empty string.
 */
using System;
using System.Text;
using Microsoft.International.Converters.PinYinConverter;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    public class PinYinHelper
    {
        public static string ToPinYin(string txt)
        {
            if (string.IsNullOrWhiteSpace(txt))
            {
                return string.Empty;
            }

            try
            {
                txt = txt.Trim();

                StringBuilder sbResult = new StringBuilder();

                foreach (char c in txt.ToCharArray())
                {
                    // A character that encodes to one byte in Encoding.Default is copied
                    // unchanged, so "A1" stays "A1".
                    if (Encoding.Default.GetBytes(c.ToString()).Length == 1)
                    {
                        sbResult.Append(c.ToString());
                    }
                    else
                    {
                        ChineseChar cc = new ChineseChar(c);
                        // Takes the first listed reading and drops its last character, the tone
                        // digit, before upper-casing.
                        sbResult.Append(cc.Pinyins[0].Substring(0, cc.Pinyins[0].Length - 1).ToUpper());
                    }
                }

                return sbResult.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
