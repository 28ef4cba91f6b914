/*
 * Maps rows of the first worksheet to objects of T and writes objects of T out to a worksheet,
 * using the properties marked with ExcelColumn as the column list. The file-path constructor loads
 * Sheet, which ConvertSheetToList, CheckExcel and GetColumnByName all read. With the parameterless
 * constructor, or when the file does not exist, Sheet stays null and those methods throw
 * ArgumentNullException. GenerateExcel works on its own package and path and never touches Sheet.
 * CheckExcel returns "row,code" error strings and ConvertSheetToList builds the objects. Both take
 * the data rows from row 2 up to the first blank row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml.Style;
using OfficeOpenXml;
using System.IO;
using System.Reflection;
using Evnerix.Middlelayer.Utility.ExcelImport;
using ExcelColumn = Evnerix.Middlelayer.Utility.ExcelImport.ExcelColumn;
using OfficeOpenXml.Table;
using System.Data;
using System.Text.RegularExpressions;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    /// <summary>
    /// 操作EPPLUS的Excel帮助类.
    /// </summary>
    /// <typeparam name="T">需要操作的实体.</typeparam>  
    public class EpPlusForQmsHelper<T> : IDisposable
        where T : ImportBase, new()
    {
        /// <summary>
        /// Worksheet read by the import methods; only the file-path constructor sets it.
        /// </summary>
        private ExcelWorksheet Sheet { get; set; }

        public EpPlusForQmsHelper()
        {
        }

        public EpPlusForQmsHelper(string filePath)
        {
            // A missing file is not an error here. Sheet stays null and the first import call
            // throws instead.
            if (File.Exists(filePath))
            {
                ExcelPackage xlPackage = new ExcelPackage(new FileInfo(filePath));
                if (xlPackage.Workbook != null && xlPackage.Workbook.Worksheets.Count > 0)
                {
                    // Only the first worksheet is used; any others in the workbook are ignored.
                    this.Sheet = xlPackage.Workbook.Worksheets.First();
                }
                else
                {
                    throw new System.Exception("read excel failed.");
                }
            }
        }

        /// <summary>
        /// 导出Excel.
        /// </summary>
        /// <param name="list">数据.</param>
        /// <param name="filePath">The file path.</param>
        public void GenerateExcel(IEnumerable<T> list,string filePath, bool longTimeFormat =false)
        {
            ExcelPackage excelPackage = new ExcelPackage(new FileInfo(filePath));

            try
            {
                // Only sheet1 is replaced, so an existing workbook at filePath keeps its other
                // worksheets.
                if (excelPackage.Workbook.Worksheets["sheet1"] != null)
                {
                    excelPackage.Workbook.Worksheets.Delete("sheet1");
                }
                //创建Sheet 
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.Add("sheet1");
                //获取模型属性和对应的列名（根据 Excelcolumn特性）
                var properties = typeof(T).GetProperties().Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn)) && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetExportAttribute))).Select(p => new
                {
                    Property = p,
                    Column = p.GetCustomAttributes<ExcelColumn>().First().ColumnName
                }).ToList();

                // Header row has one column per exported property, in reflection order, each 18
                // wide. Column 1 is then narrowed to 10.
                for (int i = 0; i < properties.Count; i++)
                {
                    worksheet.Cells[1, i + 1].Value = properties[i].Column;
                    worksheet.Column(i + 1).Width = 18;
                }
                worksheet.Column(1).Width = 10;

                worksheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                //普通行样式
                worksheet.Cells.Style.ShrinkToFit = true;
                worksheet.Cells.Style.WrapText = true;

                // Data starts below the header, so list item j lands in sheet row j + 2.
                var rowcount = list.ToList();
                for (int j = 0; j < rowcount.Count; j++)
                {
                    var modelInfo = rowcount[j];
                    for (int k = 0; k < properties.Count; k++)
                    {
                        var cellValue = modelInfo.GetType().InvokeMember(properties[k].Property.Name,
                            BindingFlags.GetProperty, null, modelInfo, null);
                        // The type-name test also matches DateTime?, whose name contains
                        // "System.DateTime", so both go through the date formatting below. Every
                        // other value is written as is.
                        if (!properties[k].Property.PropertyType.ToString().Contains("System.DateTime"))
                        {
                            worksheet.Cells[j + 2, k + 1].Value = cellValue;
                            continue;
                        }
                        //一般日期配置
                        if (cellValue != null)
                        {
                            // The value goes through ToString and DateTime.Parse and is then
                            // written as text, not as an Excel date, in yyyy-MM-dd form, or
                            // yyyy-MM-dd HH:mm:ss when longTimeFormat is true. A null value or
                            // DateTime.MinValue leaves the cell blank.
                            DateTime temp = DateTime.Parse(cellValue.ToString());
                            if (temp != DateTime.MinValue)
                            {
                                string timestr = temp.ToString(longTimeFormat ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd");
                                worksheet.Cells[j + 2, k + 1].Value = timestr;
                            }
                        }
                    }
                    // Centres the first cell of each data row, as is done for the header cell A1.
                    worksheet.Cells[j + 2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                }

                excelPackage.Save();
            }
            finally
            {
                // The finally block releases the package even when reflection or parsing throws;
                // in that case Save is skipped.
                excelPackage?.Dispose();
            }
        }

        /// <summary>
        /// Matches cells in row 1 by exact, case-sensitive text. CheckExcel relies on this, so
        /// validation follows header names, while ConvertSheetToList reads columns by position.
        /// </summary>
        private int GetColumnByName(string columnName)
        {
            if (Sheet == null)
            {
                throw new ArgumentNullException("Sheet");
            }

            // Returns 0 when no header matches, because column numbers start at 1.
            var head = Sheet.Cells["1:1"].FirstOrDefault(c => c.Value?.ToString() == columnName);

            if (head == null)
            {
                return 0;
            }

            return Sheet.Cells["1:1"].First(c => c.Value?.ToString() == columnName).Start.Column;
        }

        /// <summary>
        /// 将Excel工作表转换为实体集合
        /// </summary>
        /// <returns>The sheet to list.</returns>
        public IEnumerable<T> ConvertSheetToList(int levelCount, int language = 0)
        {
            if (this.Sheet == null)
            {
                throw new ArgumentNullException("Sheet");
            }

            //获取模型属性和对应的列名（根据 Excelcolumn特性）
            var columns = typeof(T).GetProperties().Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn)) && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetValidateAttribute))).Select(p => new
            {
                Property = p,
                Column = (language ==0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)) ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName],
            }).ToList();

            // With language != 0, a header name found in LanguageDictionary is swapped for its
            // translation; this only affects matching the structure column below. The scan from
            // row 2 tests the first columns.Count cells of each row, and rowEnd becomes the last
            // row before the first blank one. If row 2 is blank, rowEnd stays 1 and the result is
            // empty.
            int rowEnd = 1;
            for (int i = 2; i <= this.Sheet.Dimension.Rows; i++)
            {
                List<string> rowList = new List<string>();
                for (int j = 1; j <= columns.Count; j++)
                {
                    var cell = this.Sheet.Cells[i, j];
                    if (cell != null)
                    {
                        rowList.Add(cell.Text);
                    }
                }

                if (rowList.All(string.IsNullOrWhiteSpace))
                {
                    rowEnd = i - 1;
                    break;
                }

                rowEnd = i;
            }

            string cloumnName = "";
            // The structure column is recognised by header name, translated only when language is
            // 1. Any other property is read as an ordinary cell.
            if(EpPlusLanguageHelper.LanguageDictionary.ContainsKey("产线结构") && language ==1)
                cloumnName = EpPlusLanguageHelper.LanguageDictionary["产线结构"];
            else
                cloumnName = "产线结构";


            List<int> rowList1 = new List<int>();
            for (int k = 2; k <= rowEnd; k++)
                rowList1.Add(k);

            // Deferred query: rows are read from Sheet only when the result is enumerated, so it
            // must be enumerated before Dispose. Each enumeration builds new objects.
            return rowList1.Select(row =>
            {
                List<string> sections = new List<string>();
                // The first levelCount cells of the row become the level list given to the
                // structure property.
                for (int i = 1; i <= levelCount; i++)
                {
                    sections.Add(this.Sheet.Cells[row, i].GetValue<string>());
                }
                // Columns are matched by position, not by header. j starts at levelCount - 1 and
                // rises by one per property, so with levelCount 3 the first property maps to
                // column 3 and the second to column 4. If the structure property comes first, it
                // uses up column 3, the last level column, and the remaining properties start at
                // column 4.
                int j = levelCount - 1;
                var t = new T();
                columns.ForEach(col =>
                {
                    j++;
                   
                    if (col.Column == cloumnName)
                    {
                        // The property receives the List<string> itself, so its type must accept
                        // that list or SetValue throws.
                        col.Property.SetValue(t, sections);
                        return; //这一列是工序结构，已经单独赋值
                    }

                    var cell = this.Sheet.Cells[row, j];
                    // An empty cell sets string.Empty on a string property; other property types
                    // keep their default value.
                    if (cell.Value == null)
                    {
                        if (col.Property.PropertyType == typeof(string))
                        {
                            col.Property.SetValue(t, string.Empty);
                        }
                    }
                    else
                    {
                        //取type值
                        if(col.Property.PropertyType == typeof(int))
                        {
                            // The types int, double, DateTime?, DateTime and bool are converted
                            // with EPPlus GetValue. Any other property type gets the cell text,
                            // with whitespace-only text stored as an empty string.
                            col.Property.SetValue(t, cell.GetValue<int>());
                        }
                        else if (col.Property.PropertyType == typeof(double))
                        {
                            col.Property.SetValue(t, cell.GetValue<double>());
                        }
                        else if (col.Property.PropertyType == typeof(DateTime?))
                        {
                            col.Property.SetValue(t, cell.GetValue<DateTime?>());
                        }
                        else if (col.Property.PropertyType == typeof(DateTime))
                        {
                            col.Property.SetValue(t, cell.GetValue<DateTime>());
                        }
                        else if (col.Property.PropertyType == typeof(bool))
                        {
                            col.Property.SetValue(t, cell.GetValue<bool>());
                        }else
                        col.Property.SetValue(t, string.IsNullOrWhiteSpace(cell.GetValue<string>()) ? "" : cell.GetValue<string>());
                    }
                });
                return t;
            });
        }


        /// <summary>
        /// 校验Excel工作表
        /// </summary>
        /// <returns>The error list.</returns>
        public List<string> CheckExcel()
        {
            if (this.Sheet == null)
            {
                throw new ArgumentNullException("Sheet");
            }

            // Each entry is either a bare code or "row,code", where row is the 1-based sheet row.
            // One cell can add several entries.
            List<string> result = new List<string>();

            //获取模型属性和对应的列名（根据 Excelcolumn特性）
            var columns = typeof(T).GetProperties().Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn)) && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetValidateAttribute))).Select(p => new
            {
                Property = p,
                Column = p.GetCustomAttributes<ExcelColumn>().First().ColumnName
            }).ToList();

            // Collects the distinct row numbers of used cells. If nothing lies below the first of
            // them, as in a header-only or empty sheet, the result is just this single code with
            // no row number.
            if (!this.Sheet.Cells.Select(cell => cell.Start.Row).Distinct().OrderBy(x => x).ToList().Skip(1).Any())
            {
                result.Add(string.Format("{0}", 9100015));
                return result;
            }

            // Same blank-row scan as ConvertSheetToList, over the first columns.Count columns. If
            // row 2 is blank, rowEnd becomes 1 and no row is checked.
            int rowEnd = 2;
            for (int i = 2; i <= this.Sheet.Dimension.Rows; i++)
            {
                List<string> rowList = new List<string>();
                for (int j = 1; j <= columns.Count; j++)
                {
                    var cell = this.Sheet.Cells[i, j];
                    if (cell != null)
                    {
                        rowList.Add(cell.Text);
                    }
                }

                if (rowList.All(string.IsNullOrWhiteSpace))
                {
                    rowEnd = i - 1;
                    break;
                }

                rowEnd = i;
            }

            for (int i = 2; i <= rowEnd; i++)
            {
                foreach (var c in columns)
                {
                    // Unlike ConvertSheetToList, cells are found by header name. A missing header
                    // adds "row,9100025" for every data row, so data in rows 2 to 4 gives three
                    // entries.
                    var columnNumber = GetColumnByName(c.Column);
                    if (columnNumber == 0)
                    {
                        result.Add(string.Format("{0},{1}", i, 9100025));
                        continue;
                    }

                    var cell = this.Sheet.Cells[i, columnNumber];
                    if (cell != null)
                    {
                        // EmptyValidate holds its error as the first constructor argument.
                        // Enum.Parse reads the text of that argument, named or numeric, as an
                        // ImportEnum value, and that value's number is reported.
                        var empty = c.Property.CustomAttributes.FirstOrDefault(m => m.AttributeType == typeof(EmptyValidate));
                        if (empty != null && string.IsNullOrWhiteSpace(cell.Text))
                        {
                            var value = empty.ConstructorArguments[0].Value;
                            var errorCode = (int)Enum.Parse(typeof(ImportEnum), value.ToString());
                            result.Add(string.Format("{0},{1}", i, errorCode));
                        }
                        // RegularExpressionValidate holds the pattern and then the error. Blank
                        // cells skip this test, so they fail only through EmptyValidate.
                        // Regex.IsMatch passes if any part of the text matches, unless the pattern
                        // is anchored with ^ and $.
                        var regular = c.Property.CustomAttributes.FirstOrDefault(m => m.AttributeType == typeof(RegularExpressionValidate));
                        if (regular != null && !string.IsNullOrWhiteSpace(cell.Text))
                        {
                            var value = regular.ConstructorArguments[0].Value.ToString();
                            var code = regular.ConstructorArguments[1].Value.ToString();
                            Regex rex = new Regex(value);
                            if (!rex.IsMatch(cell.Text))
                            {
                                var errorCode = (int)Enum.Parse(typeof(ImportEnum), code);
                                result.Add(string.Format("{0},{1}", i, errorCode));
                            }
                        }

                        //类型验证加强
                        if (!string.IsNullOrWhiteSpace(cell.Text))
                        {
                            // The type checks parse the displayed Text with the current culture. A
                            // failure adds 9100013 for int and 9100012 for DateTime.
                            if (c.Property.PropertyType == typeof(int))
                            {
                                int temp1;
                                if (!int.TryParse(cell.Text, out temp1))                            
                                    result.Add(string.Format("{0},{1}", i, 9100013));
                            }

                            if (c.Property.PropertyType == typeof(DateTime))
                            {
                                DateTime temp;
                                if (!DateTime.TryParse(cell.Text, out temp))
                                    result.Add(string.Format("{0},{1}", i, 9100012));
                            }
                        }
                    }
                }
            }

            return result;
        }

        public void Dispose()
        {
            // Disposes the worksheet read by the import methods; a helper made without a file has
            // nothing to dispose.
            this.Sheet?.Dispose();
        }
    }
}
