/*
 * Holds dictionary key strings as constants, each value equal to its member name.
 */
namespace Evnerix.Middlelayer.Share.Constant
{
    public class DictKeyValConst
    {
        public const string CheckExcelStation = "CheckExcelStation";

        public const string EleStation = "EleStation";
        public const string EleCircuitStation = "EleCircuitStation";
        public const string EleHeader = "EleHeader";
    }
}
