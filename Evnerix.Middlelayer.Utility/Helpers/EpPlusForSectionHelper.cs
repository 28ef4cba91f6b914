/*
 * Writes an empty template whose header row holds the given names, and reads the first levelCount
 * columns of each data row back as level lists. CheckExcel opens the file and stores its first
 * worksheet in sheet. ConvertSheetToList then reads that worksheet, so CheckExcel must run first,
 * otherwise ConvertSheetToList throws. Both methods take rows from 2 up to the first row that is
 * blank across all used columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml.Style;
using OfficeOpenXml;
using System.IO;
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    /// <summary>
    /// 操作EPPLUS的Excel帮助类.
    /// </summary>
    public class EpPlusForSectionHelper : IDisposable
    {
        private ExcelWorksheet sheet { get; set; }

        public EpPlusForSectionHelper()
        {
        }

        /// <summary>
        /// 导出Excel.
        /// </summary>
        /// <param name="columns">列名.</param>
        /// <param name="filePath">The file path.</param>
        public void GenerateExcel(List<string> columns, string filePath)
        {
            if (File.Exists(filePath))
            {
                // The old file is removed first, so the new file holds only the new sheet1.
                File.Delete(filePath);
            }
            using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.Add("sheet1");

                for (int i = 0; i < columns.Count; i++)
                {
                    worksheet.Cells[1, i + 1].Value = columns[i];
                    worksheet.Column(i + 1).Width = 18;
                }

                worksheet.Cells.Style.ShrinkToFit = true;

                excelPackage.Save();
            }
        }

        public List<string> CheckExcel(string filePath, int levelCount)
        {
            if (!File.Exists(filePath))
            {
                throw new Exception("excel file not found.");
            }

            ExcelPackage xlPackage = new ExcelPackage(new FileInfo(filePath));
            if (xlPackage.Workbook == null || xlPackage.Workbook.Worksheets.Count <= 0)
            {
                throw new Exception("read excel failed.");
            }
            var result = new List<string>();

            // Storing the worksheet here is what lets ConvertSheetToList run afterwards.
            this.sheet = xlPackage.Workbook.Worksheets.First();
            if (this.sheet.Dimension == null)
            {
                // A sheet with no used cell has no Dimension and gets a single code with no row
                // number.
                result.Add(string.Format("{0}", (int)ImportEnum.NoRecordForImport));
                return result;
            }
            // The blank-row test spans every used column. rowEnd defaults to the last used row and
            // is cut back to the row before the first blank one.
            var column = this.sheet.Dimension.End.Column;
            var rowEnd = this.sheet.Dimension.Rows;
            for (int i = 2; i <= this.sheet.Dimension.Rows; i++)
            {
                List<string> rowList = new List<string>();
                for (int j = 1; j <= column; j++)
                {
                    var cell = this.sheet.Cells[i, j];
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
            }

            for (int i = 2; i <= rowEnd; i++)
            {
                for (int j = 1; j <= column; j++)
                {
                    // Only the first levelCount columns must be filled. With levelCount 2, an
                    // empty cell at row 5, column 2 adds "5,9100046". Columns beyond the last used
                    // one are never checked.
                    if (j > levelCount)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(this.sheet.Cells[i, j].Value?.ToString()))
                    {
                        result.Add(string.Format("{0},{1}", i, 9100046));
                    }
                }
            }

            return result;
        }

        public IEnumerable<LevelSectionEntity> ConvertSheetToList(int levelCount)
        {
            List<LevelSectionEntity> sections = new List<LevelSectionEntity>();

            if (this.sheet == null)
            {
                throw new Exception("read excel failed.");
            }
            var column = this.sheet.Dimension.End.Column;
            // rowEnd starts at 1, so a blank row 2 gives an empty list.
            int rowEnd = 1;
            for (int i = 2; i <= this.sheet.Dimension.Rows; i++)
            {
                List<string> rowList = new List<string>();
                for (int j = 1; j <= column; j++)
                {
                    var cell = this.sheet.Cells[i, j];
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
                LevelSectionEntity item = new LevelSectionEntity();

                for (int j = 1; j <= column; j++)
                {
                    var value = this.sheet.Cells[i, j].Value?.ToString();
                    // Levels receives the values in column order, with null for empty cells. When
                    // levelCount exceeds the last used column, the list is shorter than
                    // levelCount.
                    if (j <= levelCount)
                    {
                        item.Levels.Add(value);
                    }
                }
                sections.Add(item);
            }

            return sections;
        }

        public void Dispose()
        {
            // Only the stored worksheet is disposed.
            this.sheet?.Dispose();
        }
    }
}
