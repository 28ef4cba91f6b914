/*
 * Builds blank Excel import templates with EPPlus and reads the first worksheet of an uploaded
 * workbook into line-section or plan entities. The worksheet is held in a shared field that the
 * file-path constructor or CheckExcel fills. The conversion methods and GetColumnByName read that
 * field and throw while it is still null, so one of those two must run first. Row 1 is always the
 * header, and each row scan stops at the first row after it whose cells all have blank text. The
 * plan readers match entity properties marked with ExcelColumn to sheet columns, using
 * EpPlusLanguageHelper.LanguageDictionary translations of the header names when a non-zero
 * language asks for them.
 */
using OfficeOpenXml;
using Evnerix.Middlelayer.Common.Log;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Utility.ExcelImport;
using ExcelColumn = Evnerix.Middlelayer.Utility.ExcelImport.ExcelColumn;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    public class EpPlusForTpmHelper : IDisposable
    {
        /// <summary>
        /// First worksheet of the loaded workbook, shared between loading and conversion; it stays
        /// null until CheckExcel or the file-path constructor sets it.
        /// </summary>
        private ExcelWorksheet sheet { get; set; }

        /// <summary>
        /// 创建EXCEL模板
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="filePath"></param>
        public void GenerateExcel(List<string> columns, string filePath)
        {
            // Any file already at the path is deleted first, so the package starts as a new empty
            // workbook instead of opening the old one, where adding "sheet1" again could clash.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (var package = new ExcelPackage(new FileInfo(filePath)))
            {
                var sheet = package.Workbook.Worksheets.Add("sheet1");
                // Headers go in row 1, one per column in list order, each column 18 wide; an empty
                // list gives a sheet with no headers.
                for (int i = 0; i < columns.Count; i++)
                {
                    sheet.Cells[1, i + 1].Value = columns[i];
                    sheet.Column(i + 1).Width = 18;
                }
                sheet.Cells.Style.ShrinkToFit = true;
                package.Save();
            }
        }

        /// <summary>
        /// 检查EXCEL合法性
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="levelCount"></param>
        /// <returns></returns>
        public List<string> CheckExcel(string filePath, int levelCount)
        {
            if (!File.Exists(filePath))
            {
                throw new Exception("excel file not found.");
            }
            // The package opened here is reached afterwards only through the sheet field, which
            // ConvertSheetToList(int) reads once this check has passed.
            var excelPackage = new ExcelPackage(new FileInfo(filePath));
            if (excelPackage.Workbook == null || excelPackage.Workbook.Worksheets.Count <= 0)
            {
                throw new Exception("read excel failed.");
            }
            var errors = new List<string>();
            sheet = excelPackage.Workbook.Worksheets.First();
            // A sheet with no used cells has a null Dimension; it yields the single
            // NoRecordForImport code and no row checks are made.
            if (sheet.Dimension == null)
            {
                errors.Add($"{(int)ImportEnum.NoRecordForImport}");
                return errors;
            }
            // iMaxRowsCount starts at the dimension's row count and is cut to the row before the
            // first data row whose formatted Text is blank in every column; for example, text in
            // rows 2–5 and a blank row 6 gives 5.
            var iMaxColumnsCount = sheet.Dimension.End.Column;
            var iMaxRowsCount = sheet.Dimension.Rows;
            for (int i = 2; i <= sheet.Dimension.Rows; i++)
            {
                var eachRowList = new List<string>();
                for (int j = 1; j <= iMaxColumnsCount; j++)
                {
                    var cell = sheet.Cells[i, j];
                    if (cell != null)
                    {
                        eachRowList.Add(cell.Text);
                    }
                }

                if (eachRowList.All(string.IsNullOrWhiteSpace))
                {
                    iMaxRowsCount = i - 1;
                    break;
                }
            }
            for (int i = 2; i <= iMaxRowsCount; i++)
            {
                for (int j = 1; j <= iMaxColumnsCount; j++)
                {
                    // Only the first levelCount columns are required; each empty Value adds
                    // "row,9100046", such as "4,9100046" for row 4, so one row can add an entry
                    // for every empty level column.
                    if (j <= levelCount)
                    {
                        var cellText = sheet.Cells[i, j].Value?.ToString();
                        if (string.IsNullOrEmpty(cellText))
                        {
                            errors.Add($"{i},{9100046}");
                        }
                    }
                }
            }


            return errors;
        }

        /// <summary>
        /// 转换EXCEL到线体
        /// </summary>
        /// <param name="levelCount"></param>
        /// <returns></returns>
        public IEnumerable<LevelSectionEntity> ConvertSheetToList(int levelCount)
        {
            var results = new List<LevelSectionEntity>();
            // This overload needs sheet to have been loaded by CheckExcel or by the file-path
            // constructor, and Dimension must be non-null because it is read without a check.
            if (sheet == null)
            {
                throw new Exception("read excel failed.");
            }

            var iMaxColumnsCount = sheet.Dimension.End.Column;
            // Starting at 1 means a sheet with only the header row gives no entities; each
            // non-blank row moves the end to itself until a blank row stops the scan.
            var iMaxRowsCount = 1;

            for (int i = 2; i <= sheet.Dimension.Rows; i++)
            {
                var eachRowList = new List<string>();
                for (int j = 1; j <= iMaxColumnsCount; j++)
                {
                    var cell = sheet.Cells[i, j];
                    if (cell != null)
                    {
                        eachRowList.Add(cell.Text);
                    }
                }

                if (eachRowList.All(string.IsNullOrWhiteSpace))
                {
                    iMaxRowsCount = i - 1;
                    break;
                }
                else
                {
                    iMaxRowsCount = i;
                }
            }

            for (var i = 2; i <= iMaxRowsCount; i++)
            {
                var section = new LevelSectionEntity();
                // Each row becomes one entity whose Levels holds the Value text of columns 1 to
                // levelCount in order, with null for empty cells, and later columns are read but
                // not kept; levelCount 2 and a row A, B, X gives Levels [A, B].
                for (int j = 1; j <= iMaxColumnsCount; j++)
                {
                    var cellText = sheet.Cells[i, j].Value?.ToString();
                    if (j <= levelCount)
                    {
                        section.Levels.Add(cellText);
                    }
                }
                results.Add(section);
            }
            return results;
        }

        /// <summary>
        /// 获取模板列
        /// </summary>
        /// <returns></returns>
        public List<string> GetTemplateColumns(Type ty, int language = 0)
        {
            // Takes properties that carry ExcelColumn and lack DonnetCreateAttribute, in the order
            // GetProperties returns them, and yields each ColumnName, replaced by its
            // LanguageDictionary entry when language is not 0 and an entry exists. Any exception
            // is logged at debug level and becomes an empty list, so callers see the same result
            // as for a type with no columns.
            try
            {
                return ty.GetProperties()
                .Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn)) &&
                x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetCreateAttribute)))
                .ToList().Select(p => new
                {
                    Name = p.Name,
                    Column = language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)
                                ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName
                                : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName]
                }).ToList().Select(t => t.Column).ToList();
            }
            catch (Exception ex)
            {
                Logger.WriteLineDebug("GetTemplateColumns Error:" + ex?.ToString());
                return new List<string>();
            }
        }

        public EpPlusForTpmHelper()
        {

        }

        /// <summary>
        /// When the file exists, this loads its first worksheet and throws if the workbook has
        /// none; when the file is missing, nothing is loaded and sheet stays null, so the
        /// conversion methods throw later.
        /// </summary>
        public EpPlusForTpmHelper(string filePath, int language = 0)
        {
            if (File.Exists(filePath))
            {
                var excelPackage = new ExcelPackage(new FileInfo(filePath));
                if (excelPackage.Workbook != null && excelPackage.Workbook.Worksheets.Count > 0)
                {
                    sheet = excelPackage.Workbook.Worksheets.First();
                }
                else
                {
                    throw new Exception("read excel failed.");
                }
            }
        }

        /// <summary>
        /// 转换为计划表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<LevelPlanTemplate> ConvertSheetToList(int levelCount, int language = 0)
        {
            if (sheet == null)
            {
                throw new ArgumentNullException(nameof(sheet));
            }
            // The column list comes from LevelPlanTemplate properties that have ExcelColumn and
            // lack DonnetValidateAttribute; its order decides which sheet column each property
            // reads below.
            var columns = typeof(LevelPlanTemplate).GetProperties()
                .Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn))
                && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetValidateAttribute)))
                .Select(p => new
                {
                    Property = p,
                    Column = language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)
                                ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName
                                : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName]
                }).ToList();
            // The blank-row scan here only looks at the first columns.Count cells of each row, so
            // data further to the right does not keep a row counted as filled.
            int iMaxRowsCount = 1;
            for (int i = 2; i <= sheet.Dimension.Rows; i++)
            {
                var eachRowList = new List<string>();
                for (int j = 1; j <= columns.Count; j++)
                {
                    var cell = sheet.Cells[i, j];
                    if (cell != null)
                    {
                        eachRowList.Add(cell.Text);
                    }
                }

                if (eachRowList.All(string.IsNullOrWhiteSpace))
                {
                    iMaxRowsCount = i - 1;
                    break;
                }
                else
                {
                    iMaxRowsCount = i;
                }
            }
            string cloumnName = "";
            // The hierarchy column is recognised by this header text, translated only when
            // language is exactly 1, while the property headers above are translated for any
            // non-zero language.
            if (EpPlusLanguageHelper.LanguageDictionary.ContainsKey("产线结构") && language == 1)
            {
                cloumnName = EpPlusLanguageHelper.LanguageDictionary["产线结构"];
            }
            else
            {
                cloumnName = "产线结构";
            }
            var rows = new List<int>();
            for (var i = 2; i <= iMaxRowsCount; i++)
            {
                rows.Add(i);
            }

            // Select is deferred, so cells are read and new entities are built each time the
            // result is enumerated; enumerate it before disposing this helper.
            return rows.Select(row =>
            {
                var sections = new List<string>();
                for (int i = 1; i <= levelCount; i++)
                {
                    sections.Add(sheet.Cells[row, i].GetValue<string>());
                }
                // j starts one below levelCount and is advanced before each property, so the first
                // property takes index levelCount. With levelCount 3 and the hierarchy property
                // first, that property takes index 3 without reading a cell and receives columns
                // 1–3 as its list, and the next property reads column 4.
                int j = levelCount - 1;
                var etry = new LevelPlanTemplate();
                columns.ForEach(col =>
                {
                    j++;
                    if (col.Column == cloumnName)
                    {
                        col.Property.SetValue(etry, sections);
                        return;
                    }
                    var cell = sheet.Cells[row, j];
                    // An empty cell gives 0, 0.0, the current time or an empty string for int,
                    // double, DateTime and string properties; properties of other types, such as
                    // DateTime? or bool, keep whatever the new entity already holds.
                    if (cell.Value == null)
                    {
                        if (col.Property.PropertyType == typeof(int))
                        {
                            col.Property.SetValue(etry, 0);
                        }
                        if (col.Property.PropertyType == typeof(double))
                        {
                            col.Property.SetValue(etry, 0.0);
                        }
                        if (col.Property.PropertyType == typeof(DateTime))
                        {
                            col.Property.SetValue(etry, DateTime.Now);
                        }
                        if (col.Property.PropertyType == typeof(string))
                        {
                            col.Property.SetValue(etry, string.Empty);
                        }
                        return;
                    }

                    // A filled cell is converted with EPPlus GetValue to the property's type; any
                    // type not listed falls through to the string branch, where whitespace-only
                    // text becomes an empty string.
                    if (col.Property.PropertyType == typeof(int))
                    {
                        col.Property.SetValue(etry, cell.GetValue<int>());
                        return;
                    }
                    if (col.Property.PropertyType == typeof(double))
                    {
                        col.Property.SetValue(etry, cell.GetValue<double>());
                        return;
                    }
                    if (col.Property.PropertyType == typeof(DateTime?))
                    {
                        col.Property.SetValue(etry, cell.GetValue<DateTime?>());
                        return;
                    }
                    if (col.Property.PropertyType == typeof(DateTime))
                    {
                        col.Property.SetValue(etry, cell.GetValue<DateTime>());
                        return;
                    }
                    if (col.Property.PropertyType == typeof(bool))
                    {
                        col.Property.SetValue(etry, cell.GetValue<bool>());
                        return;
                    }
                    col.Property.SetValue(etry, string.IsNullOrWhiteSpace(cell.GetValue<string>()) ? "" : cell.GetValue<string>());
                });
                return etry;
            });
        }

        /// <summary>
        /// 转换为计划表skf
        /// </summary>
        /// <returns></returns>
        public IEnumerable<LevelPlanListSkf> ConvertSheetToListSkf(int language = 0)
        {
            if (sheet == null)
            {
                throw new ArgumentNullException(nameof(sheet));
            }
            // Properties are taken from LevelPlanTemplateSkf but set on LevelPlanListSkf
            // instances, and each one is found by its header text instead of its position, so the
            // order of columns in the sheet does not matter here.
            var columns = typeof(LevelPlanTemplateSkf).GetProperties()
                .Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(ExcelColumn))
                && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetValidateAttribute)))
                .Select(p => new
                {
                    Property = p,
                    Column = language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)
                                ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName
                                : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName]
                }).ToList();
            int iMaxRowsCount = 1;
            for (int i = 2; i <= sheet.Dimension.Rows; i++)
            {
                var eachRowList = new List<string>();
                for (int j = 1; j <= columns.Count; j++)
                {
                    var cell = sheet.Cells[i, j];
                    if (cell != null)
                    {
                        eachRowList.Add(cell.Text);
                    }
                }

                if (eachRowList.All(string.IsNullOrWhiteSpace))
                {
                    iMaxRowsCount = i - 1;
                    break;
                }
                else
                {
                    iMaxRowsCount = i;
                }
            }

            var rows = new List<int>();
            for (var i = 2; i <= iMaxRowsCount; i++)
            {
                rows.Add(i);
            }

            // As in ConvertSheetToList, rows are converted lazily on enumeration, and empty-cell
            // defaults and type conversions follow the same rules.
            return rows.Select(row =>
                {
                    var etry = new LevelPlanListSkf();
                    columns.ForEach(col =>
                    {
                        // GetColumnByName returns 0 when no cell in row 1 has exactly the text in
                        // col.Column.
                        var cell = sheet.Cells[row, GetColumnByName(col.Column)];
                        if (cell.Value == null)
                        {
                            if (col.Property.PropertyType == typeof(int))
                            {
                                col.Property.SetValue(etry, 0);
                            }
                            if (col.Property.PropertyType == typeof(double))
                            {
                                col.Property.SetValue(etry, 0.0);
                            }
                            if (col.Property.PropertyType == typeof(DateTime))
                            {
                                col.Property.SetValue(etry, DateTime.Now);
                            }
                            if (col.Property.PropertyType == typeof(string))
                            {
                                col.Property.SetValue(etry, string.Empty);
                            }
                            return;
                        }

                        if (col.Property.PropertyType == typeof(int))
                        {
                            col.Property.SetValue(etry, cell.GetValue<int>());
                            return;
                        }
                        if (col.Property.PropertyType == typeof(double))
                        {
                            col.Property.SetValue(etry, cell.GetValue<double>());
                            return;
                        }
                        if (col.Property.PropertyType == typeof(DateTime?))
                        {
                            col.Property.SetValue(etry, cell.GetValue<DateTime?>());
                            return;
                        }
                        if (col.Property.PropertyType == typeof(DateTime))
                        {
                            col.Property.SetValue(etry, cell.GetValue<DateTime>());
                            return;
                        }
                        if (col.Property.PropertyType == typeof(bool))
                        {
                            col.Property.SetValue(etry, cell.GetValue<bool>());
                            return;
                        }
                        col.Property.SetValue(etry, string.IsNullOrWhiteSpace(cell.GetValue<string>()) ? "" : cell.GetValue<string>());
                    });
                    return etry;
                });
        }
        /// <summary>
        /// Scans row 1 for the first cell whose Value text equals columnName and returns its column
        /// number, such as 4 when the header is in D1, or 0 when nothing matches; the comparison is
        /// exact and case-sensitive.
        /// </summary>
        private int GetColumnByName(string columnName)
        {
            if (sheet == null)
            {
                throw new ArgumentNullException(nameof(sheet));
            }
            if (sheet.Cells["1:1"].FirstOrDefault(c => c.Value?.ToString() == columnName) == null)
            {
                return 0;
            }
            else
            {
                return sheet.Cells["1:1"].First(c => c.Value?.ToString() == columnName).Start.Column;
            }
        }
        /// <summary>
        /// Disposes only the worksheet held in sheet; this class keeps no package reference of its
        /// own.
        /// </summary>
        public void Dispose()
        {
            sheet?.Dispose();
        }
    }
}
