/*
 * Empty base class that NPOIExcelHelper requires of every row type.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ExcelImport
{
    public class ImportBase
    {
    }
}
