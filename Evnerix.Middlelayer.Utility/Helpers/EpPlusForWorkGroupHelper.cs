/*
 * Checks, reads and writes work-group schedule workbooks with EPPlus. CheckExcel opens the file,
 * keeps the package and its first worksheet in fields, and returns row-level error codes;
 * ConvertSheetToList then reads that same sheet, so CheckExcel must run first. The import layout
 * is fixed by position: code in column 1, section in column 5, group name in column 9 and one date
 * cell per column from 12 onward. GenerateExcel writes its own template file, and Dispose releases
 * the package from the last CheckExcel.
 */
using OfficeOpenXml;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    public class EpPlusForWorkGroupHelper : IDisposable
    {
        /// <summary>
        /// First worksheet of excelPackage; only CheckExcel sets it.
        /// </summary>
        private ExcelWorksheet sheet { get; set; }
        /// <summary>
        /// Held so the worksheet stays usable between CheckExcel and ConvertSheetToList, and
        /// replaced on each new CheckExcel.
        /// </summary>
        private ExcelPackage excelPackage;
        public EpPlusForWorkGroupHelper()
        {

        }

        /// <summary>
        /// 检查EXCEL合法性
        /// </summary>
        /// <returns></returns>
        public List<string> CheckExcel(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new Exception("excel file not found.");
            }
            // The previous package is disposed before loading, so repeated checks on one helper do
            // not leave earlier files open.
            excelPackage?.Dispose();
            excelPackage = new ExcelPackage(new FileInfo(filePath));
            if (excelPackage.Workbook == null || excelPackage.Workbook.Worksheets.Count <= 0)
            {
                throw new Exception("read excel failed.");
            }
            var errors = new List<string>();
            sheet = excelPackage.Workbook.Worksheets.First();
            if (sheet.Dimension == null)
            {
                errors.Add($"{(int)ImportEnum.NoRecordForImport}");
                return errors;
            }
            var iMaxColumnsCount = sheet.Dimension.End.Column;
            // Same end-of-data rule as the conversion: the last row before the first all-blank
            // data row, or the dimension's row count when no row is blank.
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
                // Each empty required cell adds "row,code"; with 14 used columns, an empty cell at
                // row 3, column 13 gives "3,9100054", and every empty date column adds its own
                // entry.
                for (int j = 1; j <= iMaxColumnsCount; j++)
                {
                    var cellText = sheet.Cells[i, j].Value?.ToString();
                    if (j == 1)
                    {
                        if (string.IsNullOrEmpty(cellText))
                        {
                            errors.Add($"{i},{9100052}");//工作编码不能为空
                        }
                    }
                    if (j == 5)
                    {
                        if (string.IsNullOrEmpty(cellText))
                        {
                            errors.Add($"{i},{9100000}");//所属段不能为空
                        }
                    }
                    if (j == 9)
                    {
                        if (string.IsNullOrEmpty(cellText))
                        {
                            errors.Add($"{i},{9100053}");//工作组名称不能为空
                        }
                    }
                    if (j >= 12)
                    {
                        if (string.IsNullOrEmpty(cellText))
                        {
                            errors.Add($"{i},{9100054}");//作业时间不能为空
                        }
                    }
                }
            }


            return errors;
        }

        /// <summary>
        /// 转换EXCEL到工作组
        /// </summary>
        /// <returns></returns>
        public IEnumerable<WorkingGroupList> ConvertSheetToList()
        {
            var results = new List<WorkingGroupList>();
            // This depends on sheet being set by CheckExcel; a helper that never ran CheckExcel
            // throws here.
            if (sheet == null)
            {
                throw new Exception("read excel failed.");
            }

            var iMaxColumnsCount = sheet.Dimension.End.Column;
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
                var wlist = new WorkingGroupList();
                for (int j = 1; j <= iMaxColumnsCount; j++)
                {
                    var cellText = sheet.Cells[i, j].Value?.ToString();
                    if (j == 1)
                    {
                        wlist.Code = cellText;
                    }
                    if (j == 5)
                    {
                        wlist.SectionName = cellText;
                    }
                    if (j == 9)
                    {
                        wlist.GroupName = cellText;
                    }
                    // StartDate is the header text of column 12, not a data cell, while DateList
                    // collects column 12 onward in order, with null for empty cells; columns 12–14
                    // give three entries.
                    if (j == 12)
                    {
                        wlist.StartDate = sheet.Cells[1, j].Value?.ToString();
                    }
                    if (j >= 12)
                    {
                        wlist.DateList.Add(cellText);
                    }
                }
                results.Add(wlist);
            }
            return results;
        }

        /// <summary>
        /// 创建EXCEL模板
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="columnNames"></param>
        /// <param name="filePath"></param>
        public void GenerateExcel(List<SectionWokingGroupList> rows, IList<string> columnNames, string filePath)
        {
            // The existing file is deleted so a new workbook is written instead of the old one
            // being opened.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (var package = new ExcelPackage(new FileInfo(filePath)))
            {
                var sheet = package.Workbook.Worksheets.Add("sheet1");
                for (int i = 0; i < columnNames.Count; i++)
                {
                    sheet.Cells[1, i + 1].Value = columnNames[i];
                    sheet.Column(i + 1).Width = 18;
                }
                sheet.Cells.Style.ShrinkToFit = true;
                // Data rows start at row 2, with the group name in column 1, the user name in
                // column 2 and Dates from column 3 onward, which are not the positions
                // ConvertSheetToList reads.
                for (int i = 0; i < rows.Count; i++)
                {
                    sheet.Cells[i + 2, 1].Value = rows[i].GroupName;
                    sheet.Cells[i + 2, 2].Value = rows[i].UserName;
                    for (int j = 0; j < rows[i].Dates.Count; j++)
                    {
                        sheet.Cells[i + 2, j + 3].Value = rows[i].Dates[j];
                    }
                }
                package.Save();
            }
        }

        /// <summary>
        /// Releases the package opened in CheckExcel.
        /// </summary>
        public void Dispose()
        {
            // Setting the field to null lets a later Dispose or CheckExcel run without touching
            // the released package, though sheet still refers to that package's worksheet.
            excelPackage?.Dispose();
            excelPackage = null;
        }
    }

}
