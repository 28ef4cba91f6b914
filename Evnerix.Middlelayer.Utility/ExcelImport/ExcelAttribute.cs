using System;
using System.Linq;

namespace Evnerix.Middlelayer.Utility.ExcelImport
{
    /// <summary>
    /// Sets the header text for a column; NPOIExcelHelper uses it to pick which properties to
    /// export.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ExcelColumn: Attribute  
      {  
        public string ColumnName { get; set; }  
 
        public ExcelColumn(string name)  
         {  
            ColumnName = name;  
          }  
      }  


    /// <summary>
    /// Carries an ordering number; nothing in these helpers reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class IsShow : Attribute
    {
        public int No { get; set; }

        public IsShow(int no)
        {
            No = no;
        }
    }

    /// <summary>
    /// Holds the error message for a value that must not be empty; no check in these helpers reads
    /// it.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class EmptyValidate : Attribute
    {
        public string ErrorMessage { get; set; }

        public EmptyValidate(string error)
        {
            ErrorMessage = error;
        }
    }

    /// <summary>
    /// 导出标记
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DonnetExportAttribute : Attribute
    {
    }

    /// <summary>
    /// 验证标记
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DonnetValidateAttribute : Attribute
    {
    }

    /// <summary>
    /// 创建标记
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DonnetCreateAttribute : Attribute
    {
    }
}

namespace Evnerix.Middlelayer.Utility.ExcelImport
{
    /// <summary>
    /// Pattern a non-blank cell must match, and the ImportEnum member name reported when it does
    /// not; the checks read both from the constructor arguments.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class RegularExpressionValidate : Attribute
    {
        public string Pattern { get; set; }

        public string ErrorMessage { get; set; }

        public RegularExpressionValidate(string pattern, string error)
        {
            Pattern = pattern;
            ErrorMessage = error;
        }
    }
}
