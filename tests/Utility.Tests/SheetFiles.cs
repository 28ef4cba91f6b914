/*
 * Writes test workbooks with EPPlus into one temp folder chosen when the class is first used. Each
 * file gets a random prefix, so tests that reuse a name still get separate files.
 */
using System;
using System.IO;
using OfficeOpenXml;

namespace Utility.Tests
{
    /// <summary>Sheets the tests make: one file per test under a fresh temp folder.</summary>
    internal static class SheetFiles
    {
        /// <summary>
        /// Random folder name, set once and shared by every call.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "h015-utility-tests", Guid.NewGuid().ToString("N"));

        public static string NewPath(string name)
        {
            // Called on every write; it raises no error when the folder already exists.
            Directory.CreateDirectory(Root);
            var path = Path.Combine(Root, Guid.NewGuid().ToString("N") + "-" + name);
            return path;
        }

        /// <summary>Writes rows (row 1 first) into the first sheet; null leaves a cell empty.</summary>
        public static string Write(string name, params object[][] rows)
        {
            var path = NewPath(name);
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                var sheet = package.Workbook.Worksheets.Add("sheet1");
                for (int i = 0; i < rows.Length; i++)
                {
                    for (int j = 0; j < rows[i].Length; j++)
                    {
                        // A null is skipped, so that cell keeps no value.
                        if (rows[i][j] != null)
                        {
                            // EPPlus cells are 1-based, so rows[0][0] lands in A1.
                            sheet.Cells[i + 1, j + 1].Value = rows[i][j];
                        }
                    }
                }
                package.Save();
            }
            return path;
        }

        /// <summary>
        /// Lets callers write rows as argument lists instead of array literals.
        /// </summary>
        public static object[] Row(params object[] cells) => cells;
    }
}
