/*
 * Writes lists of attribute-marked objects into EPPlus workbooks, and reads the first worksheet of
 * an existing workbook back into objects of T after an optional validation pass. Every export and
 * import first picks its columns by reflection. It takes properties that carry ExcelColumn, drops
 * those with an excluding attribute, and heads each column with the attribute's ColumnName, or
 * with that name's EpPlusLanguageHelper.LanguageDictionary entry when the language is not 0.
 * Export methods clear or overwrite the target file, add worksheets, fill them through AddData,
 * AddData<T1> or AddDatas, and save; chart exports put the rows on the second sheet and hand both
 * sheets to EpPlusEchartHelper. Import needs the file-path constructor to have loaded Sheet, and
 * CheckExcel and ConvertSheetToList then find the data rows and map cells to properties by
 * matching header text in row 1.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Evnerix.Middlelayer.Utility.ExcelImport;
using ExcelColumn = Evnerix.Middlelayer.Utility.ExcelImport.ExcelColumn;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    /// <summary>
    /// EpPlus excel操作工具类
    /// </summary>
    /// <typeparam name="T">泛型</typeparam>
    public class EpPlusExcelHelper<T> : IDisposable
        where T : ImportBase, new()
    {
        /// <summary>
        /// 语言0-中文 1-英文
        /// </summary>
        private readonly int _language;
        /// <summary>
        /// The worksheet read by GetColumnByName, ConvertSheetToList and CheckExcel. Only the
        /// file-path constructor sets it, so with the language-only constructor or a missing file
        /// it stays null and those three methods throw ArgumentNullException.
        /// </summary>
        private ExcelWorksheet Sheet { get; }
        /// <summary>
        /// Creates a helper for export only; Sheet stays null, so the read methods cannot be used
        /// with it.
        /// </summary>
        public EpPlusExcelHelper(int language = 0)
        {
            // Any value other than 0 makes headers use LanguageDictionary entries where one exists
            // for the column name.
            this._language = language;
        }

        /// <summary>
        /// Loads the first worksheet of an existing workbook for import. A path that does not exist
        /// raises nothing here: Sheet is left null and the read methods throw later. An existing
        /// workbook with no worksheets throws at once.
        /// </summary>
        public EpPlusExcelHelper(string filePath, int language = 0)
        {
            this._language = language;
            if (File.Exists(filePath))
            {
                // The package stays open after the constructor returns so Sheet can still be read;
                // Dispose disposes only Sheet.
                var excelPackage = new ExcelPackage(new FileInfo(filePath));
                if (excelPackage.Workbook != null && excelPackage.Workbook.Worksheets.Count > 0)
                {
                    Sheet = excelPackage.Workbook.Worksheets.First();
                }
                else
                { throw new Exception("read excel failed."); }
            }
        }
        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="list"></param>
        /// <param name="filePath"></param>
        /// <param name="longTimeFormat">日期格式，true包含时间</param>
        /// <param name="category">图表类型</param>
        public void GenerateExcel(IEnumerable<T> list, string filePath, bool longTimeFormat = false, EchartCategory category = EchartCategory.None)
        {
            // An existing file is deleted first, because ExcelPackage over an existing FileInfo
            // would open the old workbook instead of starting a new one.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(filePath)))
            {
                // Both sheets are always added, so when category is None sheet2 is written to the
                // file empty.
                ExcelWorksheet datasheet = excelPackage.Workbook.Worksheets.Add("sheet1");
                ExcelWorksheet contentsheet = excelPackage.Workbook.Worksheets.Add("sheet2");
                // Without a chart the rows go to sheet1; with a chart they go to sheet2 and sheet1
                // is passed to the chart builder. Only SlicePercentColumnStacked writes the data
                // transposed, one column per item.
                if (category == EchartCategory.None)
                {
                    AddData(datasheet, list, longTimeFormat);
                }
                else
                {
                    AddData(contentsheet, list, longTimeFormat, category == EchartCategory.SlicePercentColumnStacked);
                    // list.Count() enumerates the sequence again, apart from the ToList inside
                    // AddData; the chart helper gets the item count, not a worksheet row count.
                    CreateEChart(datasheet, contentsheet, category, list.Count());
                }
                // Nothing reaches disk before Save writes the workbook to filePath.
                excelPackage.Save();
            }
        }
        /// <summary>
        /// 导出到指定模板
        /// </summary>
        /// <param name="list">数据</param>
        /// <param name="templateFilePath">模板路径</param>
        /// <param name="filePath">数据生成路径</param>
        /// <param name="longTimeFormat">日期格式，true包含时间</param>
        public void GenerateExcelByTemplate(IEnumerable<T> list, string templateFilePath, string filePath, bool longTimeFormat = false)
        {
            // Copies a template over filePath, replacing any file there, and fills the template's
            // worksheet named data. The template must hold at least two worksheets and one of them
            // must be named data; a one-sheet template throws even when that sheet is named data.
            if (File.Exists(templateFilePath) == false)
            {
                throw new Exception("template not exists failed.");
            }
            // The copy happens before the worksheet checks, so a failed check still leaves the
            // copied template at filePath.
            File.Copy(templateFilePath, filePath, true);
            ExcelWorksheet datasheet;
            using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(filePath)))
            {
                if (excelPackage.Workbook != null && excelPackage.Workbook.Worksheets.Count > 1)
                {
                    if (!excelPackage.Workbook.Worksheets.AsQueryable().Select(s => s.Name).Contains("data"))
                    {
                        throw new Exception("read template failed: no data sheet.");
                    }
                    datasheet = excelPackage.Workbook.Worksheets["data"];
                }
                else
                {
                    throw new Exception("read template failed.");
                }
                // Header goes into row 1 of the data sheet and items from row 2 down, overwriting
                // whatever the template had in those cells.
                AddData(datasheet, list, longTimeFormat);
                excelPackage.Save();
            }
        }
        /// <summary>
        /// 向Excel中添加数据
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="list"></param>
        /// <param name="longTimeFormat"></param>
        /// <param name="rowTransfer"></param>
        private void AddData(ExcelWorksheet worksheet, IEnumerable<T> list, bool longTimeFormat, bool rowTransfer = false)
        {
            // Export columns are properties with ExcelColumn and without DonnetExportAttribute, in
            // the order reflection returns them. The header is the first ExcelColumn's ColumnName,
            // replaced by its LanguageDictionary entry only when _language is not 0 and the
            // dictionary holds that name, so an untranslated name falls back to itself.
            var columns = typeof(T).GetProperties().Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn))
              && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetExportAttribute)))
              .Select(p => new { Property = p, Column = (_language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)) ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName] }).ToList();

            for (int j = 0; j < columns.Count; j++)
            {
                // Every column gets width 20 and column 1 is then narrowed to 16; only cell A1 is
                // centered here, while data cells in column 1 are centered row by row below.
                worksheet.Column(j + 1).Width = 20;
            }
            worksheet.Column(1).Width = 16;
            worksheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheet.Cells.Style.ShrinkToFit = true;
            var listQuery = list.ToList();
            // Transposed layout: headers run down column 1, and item i fills column i + 2 with its
            // column index j in row j + 1. Item 0 with column index 2 lands in row 3, column 2.
            // Values are written raw, with no date formatting.
            if (rowTransfer)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    worksheet.Cells[i + 1, 1].Value = columns[i].Column;
                }
                for (int j = 0; j < columns.Count; j++)
                {
                    for (int i = 0; i < listQuery.Count; i++)
                    {
                        var vm = listQuery[i];
                        // InvokeMember reads the property by name from the item's runtime type.
                        var value = vm.GetType().InvokeMember(columns[j].Property.Name, BindingFlags.GetProperty, null, vm, null);
                        worksheet.Cells[j + 1, i + 2].Value = value;
                    }
                }
            }
            else
            {
                // Normal layout: headers go across row 1, item i goes in row i + 2, and column
                // index j goes in column j + 1. Item 0 with column index 2 therefore lands at row
                // 2, column 3.
                for (int i = 0; i < columns.Count; i++)
                {
                    worksheet.Cells[1, i + 1].Value = columns[i].Column;
                }
                for (int i = 0; i < listQuery.Count; i++)
                {
                    var vm = listQuery[i];
                    for (int j = 0; j < columns.Count; j++)
                    {
                        var value = vm.GetType().InvokeMember(columns[j].Property.Name, BindingFlags.GetProperty, null, vm, null);
                        // The type-name test also matches Nullable<DateTime>, whose name contains
                        // System.DateTime. A null value or DateTime.MinValue leaves the cell
                        // empty. Other dates become text, date only unless longTimeFormat adds
                        // hours, minutes and seconds.
                        if (columns[j].Property.PropertyType.ToString().Contains("System.DateTime"))
                        {
                            if (value != null)
                            {
                                // The value is turned into text and parsed back with the current
                                // culture, which gives a DateTime from both the plain and the
                                // nullable property type.
                                DateTime dt = DateTime.Parse(value.ToString());
                                if (dt != DateTime.MinValue)
                                {
                                    var dtStr = dt.ToString(longTimeFormat ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd");
                                    worksheet.Cells[i + 2, j + 1].Value = dtStr;
                                }
                            }
                        }
                        else
                        { worksheet.Cells[i + 2, j + 1].Value = value; }
                    }
                    // Centers column 1 of each data row to match the centered header cell.
                    worksheet.Cells[i + 2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                }
            }
        }
        /// <summary>
        /// 创建Echart
        /// </summary>
        /// <param name="worksheet1"></param>
        /// <param name="worksheet2"></param>
        /// <param name="category"></param>
        /// <param name="rowCount"></param>
        private void CreateEChart(ExcelWorksheet worksheet1, ExcelWorksheet worksheet2, EchartCategory category, int rowCount)
        {
            // Builds the chart from the chart sheet, the data sheet and the item count. Oee and
            // OeeDetail both call CreateOeeChart, and any category without a case here calls no
            // chart method.
            var helper = new EpPlusEchartHelper(worksheet1, worksheet2, rowCount);
            switch (category)
            {
                case EchartCategory.Oee:
                    helper.CreateOeeChart();
                    break;
                case EchartCategory.OeeDetail:
                    helper.CreateOeeChart();
                    break;
                case EchartCategory.SlicePercentColumnStacked:
                    helper.CreateSliceChart();
                    break;
                case EchartCategory.EfficiencyAnalysis:
                    helper.CreateEfficiencyAnalysis();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="list"></param>
        /// <param name="filePath"></param>
        /// <param name="MergeInfo"></param>
        /// <param name="ColInfo"></param>
        /// <param name="longTimeFormat">日期格式，true包含时间</param>
        public void GenerateExcel(IEnumerable<T> list, string filePath, List<MergeRow> MergeInfo, List<int> ColInfo, bool longTimeFormat = false)
        {
            // Single-sheet export that can merge cells vertically. ColInfo lists the 1-based
            // column numbers to merge, and MergeInfo holds one entry per item, read by item index;
            // when MergeInfo is empty no merging happens. Columns are chosen as in AddData, with
            // width 18 for each column and 10 for column 1.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet datasheet = excelPackage.Workbook.Worksheets.Add("sheet1");
                var columns = typeof(T).GetProperties().Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn))
                  && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetExportAttribute)))
                  .Select(p => new { Property = p, Column = (_language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)) ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName] }).ToList();
                for (int i = 0; i < columns.Count; i++)
                {
                    datasheet.Cells[1, i + 1].Value = columns[i].Column;
                    datasheet.Column(i + 1).Width = 18;
                }
                datasheet.Column(1).Width = 10;
                datasheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                datasheet.Cells.Style.ShrinkToFit = true;
                // rowStart is the first sheet row of the current merge group; it is shared by all
                // merge columns and set to row 2 on the first item.
                int rowStart = 0;
                int col = 0;
                var listQuery = list.ToList();
                for (int i = 0; i < listQuery.Count; i++)
                {
                    if (i == 0) { rowStart = i + 2; }
                    var vm = listQuery[i];
                    for (int j = 0; j < columns.Count; j++)
                    {
                        col = j + 1;
                        var value = vm.GetType().InvokeMember(columns[j].Property.Name, BindingFlags.GetProperty, null, vm, null);
                        if (columns[j].Property.PropertyType.ToString().Contains("System.DateTime"))
                        {
                            if (value != null)
                            {
                                DateTime dt = DateTime.Parse(value.ToString());
                                if (dt != DateTime.MinValue)
                                {
                                    var dtStr = dt.ToString(longTimeFormat ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd");
                                    datasheet.Cells[i + 2, j + 1].Value = dtStr;
                                }
                            }
                        }
                        else
                        { datasheet.Cells[i + 2, j + 1].Value = value; }
                        // In a merge column, an item whose Show is false merges from rowStart down
                        // to its own row, and an item whose Show is true starts a new group at its
                        // row. With Show true, false, false, true, rowStart stays 2, merges are
                        // set on rows 2 to 3 and then 2 to 4, and the fourth item moves rowStart
                        // to 5.
                        if (MergeInfo.Any())
                        {
                            if (ColInfo.Exists(f => f.Equals(col)))
                            {
                                // MergeInfo[i] is indexed by item, so whenever MergeInfo is not
                                // empty it needs at least as many entries as the list, or this
                                // throws ArgumentOutOfRangeException.
                                if (!MergeInfo[i].Show)
                                {
                                    datasheet.Cells[rowStart, col, i + 2, col].Merge = true;
                                }
                                else
                                {
                                    rowStart = i + 2;
                                }
                            }

                        }
                    }
                    datasheet.Cells[i + 2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                }
                excelPackage.Save();
            }
        }

        /// <summary>
        /// Returns the 1-based column of the first row-1 cell whose value text equals columnName
        /// exactly, or 0 when no header matches. Only cells that exist in row 1 are scanned, and
        /// the row is scanned again on every call.
        /// </summary>
        private int GetColumnByName(String columnName)
        {
            if (Sheet == null)
            {
                throw new ArgumentNullException("Sheet");
            }
            if (Sheet.Cells[$"1:1"].FirstOrDefault(c => c.Value?.ToString() == columnName) == null)
            {
                return 0;
            }
            return Sheet.Cells[$"1:1"].First(c => c.Value?.ToString() == columnName).Start.Column;
        }

        /// <summary>
        /// 转换sheet至 IEnumerable<T> 对象.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> ConvertSheetToList()
        {
            // Needs a workbook loaded by the file-path constructor.
            if (Sheet == null)
            {
                throw new ArgumentNullException("Sheet");
            }

            // Import columns are properties with ExcelColumn that carry neither
            // DonnetValidateAttribute nor DonnetCreateAttribute; unlike export,
            // DonnetExportAttribute does not exclude a property here.
            var columns = typeof(T).GetProperties().Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn))
                && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetValidateAttribute) && m.AttributeType != typeof(DonnetCreateAttribute)))
                .Select(p => new { Property = p, Column = (_language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)) ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName] }).ToList();

            // Finds the last data row by scanning from row 2 down to the first row whose first
            // columns.Count cells are all blank; the row above that one becomes the end. With rows
            // 2 and 3 filled and row 4 blank, dataRowStart ends at 3; with row 2 blank it becomes
            // 1 and the result is empty. This scan checks cells by position, while the mapping
            // below finds cells by header name.
            int dataRowStart = 1;
            for (int i = 2; i <= Sheet.Dimension.Rows; i++)
            {
                List<string> listData = new List<string>();
                for (int j = 1; j <= columns.Count; j++)
                {
                    var data = Sheet.Cells[i, j];
                    if (data != null)
                    {
                        listData.Add(data.Text);
                    }
                }
                if (listData.All(string.IsNullOrWhiteSpace))
                {
                    dataRowStart = i - 1;
                    break;
                }
                else
                {
                    dataRowStart = i;
                }
            }
            List<int> rowData = new List<int>();
            for (int i = 2; i <= dataRowStart; i++)
            {
                rowData.Add(i);
            }
            // Rows are mapped lazily: the sheet is read each time the result is enumerated, so it
            // must be enumerated before Dispose, and each enumeration creates new T objects.
            return rowData
                .Select(row =>
                {
                    T entry = new T();
                    columns.ForEach(col =>
                    {
                        // Each cell is found by matching the property's header text in row 1, so
                        // the sheet's column order does not have to follow the property order.
                        var column = Sheet.Cells[row, GetColumnByName(col.Column)];
                        // An empty cell gives 0 for int, double and decimal, DateTime.Now for
                        // DateTime and an empty string for string; properties of other types keep
                        // the value new T() gave them.
                        if (column.Value == null)
                        {
                            if (col.Property.PropertyType == typeof(int))
                            {
                                col.Property.SetValue(entry, 0);
                            }
                            if (col.Property.PropertyType == typeof(double))
                            {
                                col.Property.SetValue(entry, 0.0);
                            }
                            if (col.Property.PropertyType == typeof(decimal))
                            {
                                col.Property.SetValue(entry, 0m);
                            }
                            if (col.Property.PropertyType == typeof(System.DateTime))
                            {
                                col.Property.SetValue(entry, DateTime.Now);
                            }
                            if (col.Property.PropertyType == typeof(System.String))
                            {
                                col.Property.SetValue(entry, string.Empty);
                            }
                        }
                        else
                        {
                            // A filled cell is converted with EPPlus GetValue for int, decimal,
                            // double, DateTime?, DateTime and bool. Every other property type is
                            // set from the cell as a string, with whitespace-only text turned into
                            // an empty string.
                            if (col.Property.PropertyType == typeof(int))
                            {
                                col.Property.SetValue(entry, column.GetValue<int>());
                            }
                            else if (col.Property.PropertyType == typeof(decimal))
                            {
                                col.Property.SetValue(entry, column.GetValue<decimal>());
                            }
                            else if (col.Property.PropertyType == typeof(double))
                            {
                                col.Property.SetValue(entry, column.GetValue<double>());
                            }
                            else if (col.Property.PropertyType == typeof(Nullable<DateTime>))
                            {
                                col.Property.SetValue(entry, column.GetValue<Nullable<DateTime>>());
                            }
                            else if (col.Property.PropertyType == typeof(DateTime))
                            {
                                col.Property.SetValue(entry, column.GetValue<DateTime>());
                            }
                            else if (col.Property.PropertyType == typeof(System.Boolean))
                            {
                                col.Property.SetValue(entry, column.GetValue<Boolean>());
                            }
                            else
                            {
                                col.Property.SetValue(entry, string.IsNullOrWhiteSpace(column.GetValue<string>()) ? "" : column.GetValue<string>());
                            }
                        }
                    });
                    return entry;
                });
        }

        /// <summary>
        /// 检查excel各个字段.
        /// </summary>
        /// <returns></returns>
        public List<string> CheckExcel()
        {
            // Validates the loaded sheet and returns its errors as strings. When the sheet has no
            // data rows the result is one bare code. Otherwise each error is "row,code" with the
            // 1-based sheet row, such as "3,9100013" for a non-integer in an int column on row 3.
            // An empty list means no check failed.
            if (Sheet == null)
            {
                throw new ArgumentNullException("Sheet");
            }

            List<string> errors = new List<string>();
            var columns = typeof(T).GetProperties().Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn))
                && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetValidateAttribute) && m.AttributeType != typeof(DonnetCreateAttribute)))
                .Select(p => new { Property = p, Column = (_language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)) ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName] }).ToList();
            // Collects the distinct row numbers that hold cells; if there is no row past the
            // first, the sheet has at most a header and a single code is returned without checking
            // any cells.
            if (!Sheet.Cells.Select(cell => cell.Start.Row).Distinct().OrderBy(x => x).ToList().Skip(1).Any())
            {
                errors.Add($"{9100015}");
                return errors;
            }
            // Same end-of-data scan as ConvertSheetToList: it stops at the first row whose first
            // columns.Count cells are all blank and sets rowDataEnd to the row above, so rows
            // after the first blank row are not checked.
            int rowDataEnd = 2;
            for (int i = 2; i <= Sheet.Dimension.Rows; i++)
            {
                List<string> listData = new List<string>();
                for (int j = 1; j <= columns.Count; j++)
                {
                    var data = Sheet.Cells[i, j];
                    if (data != null)
                    {
                        listData.Add(data.Text);
                    }
                }
                if (listData.All(string.IsNullOrWhiteSpace))
                {
                    rowDataEnd = i - 1;
                    break;
                }
                rowDataEnd = i;
            }
            for (int i = 2; i <= rowDataEnd; i++)
            {
                foreach (var p in columns)
                {
                    // A property whose header text is not in row 1 adds one error for every
                    // checked row and skips the other checks for that property.
                    int columnNumber = GetColumnByName(p.Column);
                    if (columnNumber == 0)
                    {
                        errors.Add($"{i},{9100025}");
                        continue;
                    }
                    var checkValue = Sheet.Cells[i, columnNumber];

                    if (checkValue != null)
                    {
                        // EmptyValidate's first constructor argument names an ImportEnum member,
                        // and that member's numeric value is the code reported for a blank cell.
                        var emptyAttribute = p.Property.CustomAttributes.FirstOrDefault(m => m.AttributeType == typeof(EmptyValidate));
                        if (emptyAttribute != null && string.IsNullOrWhiteSpace(checkValue.Text))
                        {
                            var val = emptyAttribute.ConstructorArguments[0].Value;
                            // Enum.Parse throws when the name is not an ImportEnum member.
                            int code = (int)Enum.Parse(typeof(ImportEnum), val.ToString());
                            errors.Add($"{i},{code}");
                        }

                        // RegularExpressionValidate carries the pattern and the ImportEnum member
                        // name for its error. Only non-blank text is tested, and Regex.IsMatch
                        // succeeds on a match anywhere in the text unless the pattern is anchored.
                        var regularAttribute = p.Property.CustomAttributes.FirstOrDefault(m => m.AttributeType == typeof(RegularExpressionValidate));
                        if (regularAttribute != null && !string.IsNullOrWhiteSpace(checkValue.Text))
                        {
                            string regularStr = regularAttribute.ConstructorArguments[0].Value.ToString();
                            string errorCode = regularAttribute.ConstructorArguments[1].Value.ToString();
                            Regex regex = new Regex(regularStr);
                            if (!regex.IsMatch(checkValue.Text))
                            {
                                int code = (int)Enum.Parse(typeof(ImportEnum), errorCode);
                                errors.Add($"{i},{code}");
                            }
                        }

                        // Type checks run only on non-blank text, and only for int and
                        // non-nullable DateTime properties. One cell can add several errors in the
                        // same row, one for each check it fails.
                        if (!string.IsNullOrWhiteSpace(checkValue.Text))
                        {
                            // Both parses use the current culture, so the same text can pass or
                            // fail depending on the machine's settings.
                            int checkInt;
                            if (p.Property.PropertyType == typeof(System.Int32))
                            {
                                if (!int.TryParse(checkValue.Text, out checkInt))
                                {
                                    errors.Add($"{i},{9100013}");
                                }
                            }
                            DateTime checkDateTime;
                            if (p.Property.PropertyType == typeof(System.DateTime))
                            {
                                if (!DateTime.TryParse(checkValue.Text, out checkDateTime))
                                {
                                    errors.Add($"{i},{9100012}");
                                }
                            }
                        }
                    }
                }
            }
            return errors;
        }
        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="list1"></param>
        /// <param name="list2"></param>
        /// <param name="list3"></param>
        /// <param name="filePath"></param>
        /// <param name="longTimeFormat">日期格式，true包含时间</param>
        public void GenerateExcel<T1, T2, T3>(IEnumerable<T1> list1, IEnumerable<T2> list2, IEnumerable<T3> list3, string filePath, bool longTimeFormat = false)
        {
            // Writes three lists to sheet1, sheet2 and sheet3 of a new workbook. Each call
            // resolves to the generic AddData<T1>, so columns come from each list's own element
            // type rather than from T.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet datasheet = excelPackage.Workbook.Worksheets.Add("sheet1");
                ExcelWorksheet datasheet2 = excelPackage.Workbook.Worksheets.Add("sheet2");
                ExcelWorksheet datasheet3 = excelPackage.Workbook.Worksheets.Add("sheet3");
                AddData(datasheet, list1, longTimeFormat);
                AddData(datasheet2, list2, longTimeFormat);
                AddData(datasheet3, list3, longTimeFormat);
                excelPackage.Save();
            }
        }

        /// <summary>再载重导出两个表单
        /// 
        /// </summary>
        /// <param name="list1"></param>
        /// <param name="list2"></param>
        /// <param name="filePath"></param>
        /// <param name="longTimeFormat">日期格式，true包含时间</param>
        public void GenerateExcel<T1, T2>(IEnumerable<T1> list1, IEnumerable<T2> list2, string filePath, bool longTimeFormat = false)
        {
            // Two-list form of the method above: list1 goes to sheet1 and list2 to sheet2, with
            // the element types passed explicitly.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet datasheet = excelPackage.Workbook.Worksheets.Add("sheet1");
                ExcelWorksheet datasheet2 = excelPackage.Workbook.Worksheets.Add("sheet2");
                AddData<T1>(datasheet, list1, longTimeFormat);
                AddData<T2>(datasheet2, list2, longTimeFormat);
                excelPackage.Save();
            }
        }

        /// <summary>
        /// 向Excel中添加数据
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="list"></param>
        /// <param name="longTimeFormat"></param>
        /// <param name="rowTransfer"></param>
        private void AddData<T1>(ExcelWorksheet worksheet, IEnumerable<T1> list, bool longTimeFormat, bool rowTransfer = false)
        {
            // Same layout and date handling as AddData for T, but columns are read from T1, so any
            // element type can be written. Both callers here leave rowTransfer false and always
            // get the normal layout.
            var columns = typeof(T1).GetProperties().Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn))
              && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetExportAttribute)))
              .Select(p => new { Property = p, Column = (_language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)) ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName] }).ToList();

            for (int j = 0; j < columns.Count; j++)
            {
                worksheet.Column(j + 1).Width = 20;
            }
            worksheet.Column(1).Width = 16;
            worksheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheet.Cells.Style.ShrinkToFit = true;
            var listQuery = list.ToList();
            if (rowTransfer)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    worksheet.Cells[i + 1, 1].Value = columns[i].Column;
                }
                for (int j = 0; j < columns.Count; j++)
                {
                    for (int i = 0; i < listQuery.Count; i++)
                    {
                        var vm = listQuery[i];
                        var value = vm.GetType().InvokeMember(columns[j].Property.Name, BindingFlags.GetProperty, null, vm, null);
                        worksheet.Cells[j + 1, i + 2].Value = value;
                    }
                }
            }
            else
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    worksheet.Cells[1, i + 1].Value = columns[i].Column;
                }
                for (int i = 0; i < listQuery.Count; i++)
                {
                    var vm = listQuery[i];
                    for (int j = 0; j < columns.Count; j++)
                    {
                        var value = vm.GetType().InvokeMember(columns[j].Property.Name, BindingFlags.GetProperty, null, vm, null);
                        if (columns[j].Property.PropertyType.ToString().Contains("System.DateTime"))
                        {
                            if (value != null)
                            {
                                DateTime dt = DateTime.Parse(value.ToString());
                                if (dt != DateTime.MinValue)
                                {
                                    var dtStr = dt.ToString(longTimeFormat ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd");
                                    worksheet.Cells[i + 2, j + 1].Value = dtStr;
                                }
                            }
                        }
                        else
                        { worksheet.Cells[i + 2, j + 1].Value = value; }
                    }
                    worksheet.Cells[i + 2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                }
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="list"></param>
        /// <param name="filePath"></param>
        /// <param name="count"></param>
        /// <param name="longTimeFormat">日期格式，true包含时间</param>
        /// <param name="category">图标类型</param>
        public void GenerateExcels(IEnumerable<T> list, string filePath, int count, bool longTimeFormat = false, EchartCategory category = EchartCategory.None)
        {
            // Works like the chart-capable GenerateExcel, except that rows are written by
            // AddDatas, which also drops columns whose IsShow number exceeds count.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet datasheet = excelPackage.Workbook.Worksheets.Add("sheet1");
                ExcelWorksheet contentsheet = excelPackage.Workbook.Worksheets.Add("sheet2");
                if (category == EchartCategory.None)
                {
                    // count is passed through only to filter columns; it does not limit how many
                    // items are written.
                    AddDatas(datasheet, list, count, longTimeFormat);
                }
                else
                {
                    AddDatas(contentsheet, list, count, longTimeFormat, category == EchartCategory.SlicePercentColumnStacked);
                    CreateEChart(datasheet, contentsheet, category, list.Count());
                }
                excelPackage.Save();
            }
        }
        /// <summary>
        /// 导出添加数据
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="list"></param>
        /// <param name="count"></param>
        /// <param name="longTimeFormat"></param>
        /// <param name="rowTransfer"></param>
        private void AddDatas(ExcelWorksheet worksheet, IEnumerable<T> list, int count, bool longTimeFormat, bool rowTransfer = false)
        {
            // Adds one filter to AddData's column choice: a property without IsShow is always
            // kept, and one with IsShow is kept only when its No is at most count. With count 3, a
            // column marked No 2 appears and one marked No 5 does not.
            var columns = typeof(T).GetProperties().Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn))
              && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetExportAttribute)))
              .Select(p => new { Property = p, Column = (_language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)) ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName] }).Where(f => f.Property.GetCustomAttributes<IsShow>().FirstOrDefault() == null || f.Property.GetCustomAttributes<IsShow>().FirstOrDefault() != null && f.Property.GetCustomAttributes<IsShow>().First().No <= count).ToList();

            for (int j = 0; j < columns.Count; j++)
            {
                worksheet.Column(j + 1).Width = 20;
            }
            worksheet.Column(1).Width = 16;
            worksheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheet.Cells.Style.ShrinkToFit = true;
            var listQuery = list.ToList();
            // The rest matches AddData: raw transposed values when rowTransfer is set, otherwise
            // headers in row 1 and formatted dates from row 2.
            if (rowTransfer)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    worksheet.Cells[i + 1, 1].Value = columns[i].Column;
                }
                for (int j = 0; j < columns.Count; j++)
                {
                    for (int i = 0; i < listQuery.Count; i++)
                    {
                        var vm = listQuery[i];
                        var value = vm.GetType().InvokeMember(columns[j].Property.Name, BindingFlags.GetProperty, null, vm, null);
                        worksheet.Cells[j + 1, i + 2].Value = value;
                    }
                }
            }
            else
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    worksheet.Cells[1, i + 1].Value = columns[i].Column;
                }
                for (int i = 0; i < listQuery.Count; i++)
                {
                    var vm = listQuery[i];
                    for (int j = 0; j < columns.Count; j++)
                    {
                        var value = vm.GetType().InvokeMember(columns[j].Property.Name, BindingFlags.GetProperty, null, vm, null);
                        if (columns[j].Property.PropertyType.ToString().Contains("System.DateTime"))
                        {
                            if (value != null)
                            {
                                DateTime dt = DateTime.Parse(value.ToString());
                                if (dt != DateTime.MinValue)
                                {
                                    var dtStr = dt.ToString(longTimeFormat ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd");
                                    worksheet.Cells[i + 2, j + 1].Value = dtStr;
                                }
                            }
                        }
                        else
                        { worksheet.Cells[i + 2, j + 1].Value = value; }
                    }
                    worksheet.Cells[i + 2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                }
            }
        }
        /// <summary>
        /// Disposes only the loaded worksheet; on an export-only helper Sheet is null and the call
        /// does nothing.
        /// </summary>
        public void Dispose()
        {
            Sheet?.Dispose();
        }
    }
}
