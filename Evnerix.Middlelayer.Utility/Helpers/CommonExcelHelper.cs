/*
 * Writes a grid of strings to a new .xlsx file and reads the first worksheet of an existing file
 * back into a grid, using EPPlus. Generate and GetValue are static and share no state. In both,
 * each inner list is one row and each string is one cell, starting at A1. The instance constructor
 * only opens a workbook and keeps its first worksheet in Sheet.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Evnerix.Middlelayer.Common.Extensions;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    public class CommonExcelHelper
    {
        private ExcelWorksheet Sheet { get; }

        public CommonExcelHelper() { }

        public CommonExcelHelper(string filePath)
        {
            // A missing file is not an error here: no exception is thrown and Sheet stays null.
            if (File.Exists(filePath))
            {
                var package = new ExcelPackage(new FileInfo(filePath));
                if (package.Workbook != null
                    && package.Workbook.Worksheets.Count > 0)
                {
                    Sheet = package.Workbook.Worksheets.First();
                }
                else
                {
                    throw new System.Exception("read excel failed.");
                }
            }
        }

        /// <summary>
        /// 生成excel结果
        /// </summary>
        /// <param name="res"></param>
        public static void Generate(List<List<string>> res, string filePath)
        {
            if (File.Exists(filePath))
            {
                // The old file is removed so that the package below starts from an empty workbook
                // rather than opening the existing one.
                File.Delete(filePath);
            }
            var newFile = new FileInfo(filePath);
            var ep = new ExcelPackage(newFile);
            var ws = ep.Workbook.Worksheets.Add("sheet1");
            try
            {
                ws.Column(1).Width = 10;

                ws.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                ws.Cells.Style.ShrinkToFit = true;
                var iRow = 0;

                foreach (var iRes in res)
                {
                    var iCols = 0;
                    foreach (var col in iRes)
                    {
                        // iRow and iCols count from 0, while EPPlus cells count from 1. For
                        // example, res[0][2] lands in row 1, column 3 (C1).
                        ws.Cells[iRow + 1, iCols + 1].Value = col;
                        ws.Cells[iRow + 1, iCols + 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        iCols += 1;
                    }

                    iRow += 1;
                }

                ep.Save();
            }
            finally
            {
                // The package is disposed even when filling or saving throws.
                ep.Dispose();
            }
        }

        /// <summary>
        /// 获取excel内容
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static List<List<string>> GetValue(string filePath)
        {
            var res = new List<List<string>>();
            if (!File.Exists(filePath))
            {
                throw new System.Exception("excel file not found.");
            }

            using (var package = new ExcelPackage(new FileInfo(filePath)))
            {
                if (package.Workbook == null
                    || package.Workbook.Worksheets.Count <= 0)
                {
                    throw new System.Exception("read excel failed.");
                }

                var sheet = package.Workbook.Worksheets.First();
                // The column count is taken once from the used range, so every row list gets the
                // same number of entries, blanks included. Row 1 is read like any other row.
                var col = sheet.Dimension.End.Column;
                for (var i = 1; i <= sheet.Dimension.End.Row; i++)
                {
                    var cols = new List<string>();
                    for (var j = 1; j <= col; j++)
                    {
                        cols.Add(sheet.Cells[i, j].Value.ToStr());
                    }
                    res.Add(cols);
                }
            }

            return res;
        }
    }
}
