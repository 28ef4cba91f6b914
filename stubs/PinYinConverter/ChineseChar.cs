// Stand-in for Microsoft.International.Converters.PinYinConverter.ChineseChar (Microsoft's
// PinYinConverter library is not served on any registry). Only what PinYinHelper calls: the
// constructor and Pinyins, each reading as upper-case pinyin with its tone digit ("ZHANG1").
// The Han to Latin work is handed on to ICU4N.Transliterator ("Han-Latin", then
// "Latin-NumericPinyin" for the tone digit; a reading with no tone mark gets 5).
using System;
using System.Collections.ObjectModel;
using ICU4N.Text;

namespace Microsoft.International.Converters.PinYinConverter
{
    public class ChineseChar
    {
        private static readonly Transliterator HanLatin = Transliterator.GetInstance("Han-Latin; Latin-NumericPinyin");

        public ReadOnlyCollection<string> Pinyins { get; }

        public ChineseChar(char ch)
        {
            string latin;
            lock (HanLatin)
            {
                latin = HanLatin.Transliterate(ch.ToString()).Trim();
            }
            // Like the library, a character that is no Chinese character is refused.
            if (latin.Length == 0 || latin == ch.ToString() || !char.IsAsciiLetter(latin[0]))
            {
                throw new NotSupportedException("ch is not a valid Chinese character.");
            }
            latin = latin.ToUpperInvariant();
            Pinyins = Array.AsReadOnly(new[] { char.IsDigit(latin[latin.Length - 1]) ? latin : latin + "5" });
        }
    }
}
