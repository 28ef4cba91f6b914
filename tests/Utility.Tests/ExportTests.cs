/*
 * Exercises the export helpers by writing workbooks to fresh paths from NewPath and reopening them
 * with EPPlus or NPOI to check the cells, chart ranges and sheet names they hold. Chart exports
 * and template exports use EpPlusExcelHelper, .xls exports use NPOIExcelHelper, and plain string
 * grids go through CommonExcelHelper in both directions. Most tests build their records with
 * Machines, so expected values can be derived from the record index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Evnerix.Middlelayer.Utility.Helpers;
using Evnerix.Middlelayer.Utility.ImportEntities;
using NPOI.HSSF.UserModel;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using Xunit;
using static Utility.Tests.SheetFiles;

namespace Utility.Tests
{
    /// <summary>Exports (charts, templates, .xls, plain cell lists).</summary>
    public class ExportTests
    {
        /// <summary>
        /// Record i gets title "M" + i and productivity i / 100.0, so M3 carries 0.03 and M4100
        /// carries 41.0.
        /// </summary>
        private static List<EfficiencyAnalysisList> Machines(int count) =>
            Enumerable.Range(1, count).Select(i => new EfficiencyAnalysisList { Title = "M" + i, Productivity = i / 100.0 }).ToList();

        [Fact]
        public void ChartExportPutsRecordsOnSheet2AndChartsEveryRecord()
        {
            var path = NewPath("efficiency.xlsx");
            new EpPlusExcelHelper<EfficiencyAnalysisList>().GenerateExcel(Machines(3), path, false, EchartCategory.EfficiencyAnalysis);
            var oeePath = NewPath("oee.xlsx");
            var days = Enumerable.Range(1, 4).Select(i => new BarChart11 { No = i, Abscissa = "2024-01-0" + i, Ordinates = i.ToString() });
            new EpPlusExcelHelper<BarChart11>().GenerateExcel(days, oeePath, false, EchartCategory.Oee);

            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                var data = package.Workbook.Worksheets["sheet2"];
                Assert.Equal("设备", data.Cells[1, 1].Text);
                // Row 1 holds the headers, so the three records fill rows 2 to 4 and the last one,
                // M3, sits in row 4.
                Assert.Equal("M3", data.Cells[4, 1].Text);
                var series = ((ExcelChart)package.Workbook.Worksheets["sheet1"].Drawings["chart"]).Series[0];
                // With three records the value range is B2:B4 and the category range A2:A4,
                // matching the data rows on sheet2.
                Assert.Equal("'sheet2'!$B$2:$B$4", series.Series);
                Assert.Equal("'sheet2'!$A$2:$A$4", series.XSeries);
            }
            using (var package = new ExcelPackage(new FileInfo(oeePath)))
            {
                var series = ((ExcelChart)package.Workbook.Worksheets["sheet1"].Drawings["chart"]).Series[0];
                // The OEE layout charts column C against column B, so four days give C2:C5 and
                // B2:B5 instead of the A/B columns used for efficiency.
                Assert.Equal("'sheet2'!$C$2:$C$5", series.Series);
                Assert.Equal("'sheet2'!$B$2:$B$5", series.XSeries);
            }
        }

        [Fact]
        public void TemplateExportFillsOnlyTheDataSheet()
        {
            var template = NewPath("template.xlsx");
            // The template has a cover sheet with content and an empty sheet named "data" for the
            // export to fill.
            using (var package = new ExcelPackage(new FileInfo(template)))
            {
                package.Workbook.Worksheets.Add("cover").Cells[1, 1].Value = "设备效率";
                package.Workbook.Worksheets.Add("data");
                package.Save();
            }
            var path = NewPath("filled.xlsx");
            new EpPlusExcelHelper<EfficiencyAnalysisList>().GenerateExcelByTemplate(Machines(2), template, path);

            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                Assert.Equal("设备效率", package.Workbook.Worksheets["cover"].Cells[1, 1].Text);
                var data = package.Workbook.Worksheets["data"];
                Assert.Equal(new[] { "设备", "时间稼动率" }, new[] { data.Cells[1, 1].Text, data.Cells[1, 2].Text });
                // Row 3 is the second record, M2, whose productivity is 2 / 100 = 0.02.
                Assert.Equal(0.02, data.Cells[3, 2].GetValue<double>());
            }
            // A null Dimension means the template's data sheet is still empty, so the export wrote
            // only to the output path.
            Assert.Null(new ExcelPackage(new FileInfo(template)).Workbook.Worksheets["data"].Dimension);
        }

        [Fact]
        public void XlsExportTakesMoreRowsThanTheStyleLimit()
        {
            var path = NewPath("machines.xls");
            using (var helper = new NPOIExcelHelper<EfficiencyAnalysisList>())
            {
                // 4100 records is a count the test name places beyond the style limit; each must
                // still be written.
                helper.Export(Machines(4100), "设备效率", path);
            }
            using (var file = File.OpenRead(path))
            {
                var sheet = new HSSFWorkbook(file).GetSheetAt(0);
                Assert.Equal("设备效率", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("时间稼动率", sheet.GetRow(1).GetCell(1).StringCellValue);
                // Row 0 is the title and row 1 the headers, so record 4100 lands on row 4101 with
                // productivity 4100 / 100 = 41.0.
                Assert.Equal("M4100", sheet.GetRow(4101).GetCell(0).StringCellValue);
                Assert.Equal(41.0, sheet.GetRow(4101).GetCell(1).NumericCellValue);
            }
        }

        /// <summary>
        /// Row type for the .xls export test, with a long and a nullable int column besides a
        /// string name.
        /// </summary>
        public class CodedRow : ImportBase
        {
            [Evnerix.Middlelayer.Utility.ExcelImport.ExcelColumn("名称")]
            public string Name { get; set; }
            [Evnerix.Middlelayer.Utility.ExcelImport.ExcelColumn("编号")]
            public long Code { get; set; }
            [Evnerix.Middlelayer.Utility.ExcelImport.ExcelColumn("数量")]
            public int? Count { get; set; }
        }

        [Fact]
        public void XlsExportsKeepLongAndNullableNumbers()
        {
            // 5000000000 is larger than int.MaxValue (2147483647), so the value survives only if
            // the long is written without narrowing; Name stays null.
            var rows = new[] { new CodedRow { Code = 5000000000, Count = 3 } };
            var template = NewPath("codes-template.xls");
            var workbook = new HSSFWorkbook();
            workbook.CreateSheet("cover");
            workbook.CreateSheet("data");
            using (var file = File.Create(template)) workbook.Write(file);
            var path = NewPath("codes.xls");
            var filled = NewPath("codes-filled.xls");
            using (var helper = new NPOIExcelHelper<CodedRow>())
            {
                helper.Export(rows, "编号", path);
                helper.GenerateExcelByTemplate(rows, template, filled);
            }
            // The plain export has a title row above the headers, so its data is on row 2, while
            // the template fill puts its data on row 1 of the "data" sheet.
            foreach (var (file, row) in new[] { (path, 2), (filled, 1) })
            {
                using var stream = File.OpenRead(file);
                var book = new HSSFWorkbook(stream);
                var cells = (file == path ? book.GetSheetAt(0) : book.GetSheet("data")).GetRow(row);
                // Cells 1 and 2 hold Code and Count; NumericCellValue is a double, and 5000000000
                // is exact as a double.
                Assert.Equal((5000000000d, 3d), (cells.GetCell(1).NumericCellValue, cells.GetCell(2).NumericCellValue));
            }
        }

        [Fact]
        public void CellListsRoundTripWithShortRowsPadded()
        {
            var path = NewPath("cells.xlsx");
            CommonExcelHelper.Generate(new List<List<string>> { new List<string> { "a", "b", "c" }, new List<string> { "d" } }, path);
            var back = CommonExcelHelper.GetValue(path);
            Assert.Equal(new[] { "a", "b", "c" }, back[0]);
            // The one-cell row comes back padded with empty strings to the three-column width of
            // the widest row.
            Assert.Equal(new[] { "d", "", "" }, back[1]);
            var gap = CommonExcelHelper.GetValue(Write("cells-gap.xlsx", Row(), Row("x"), Row("y"), Row("z")));
            // The empty first row is kept as "" rather than skipped, so the later rows keep their
            // positions.
            Assert.Equal(new[] { "", "x", "y", "z" }, gap.Select(r => r[0]));
        }

        [Fact]
        public void ExportingAgainReplacesTheEarlierFile()
        {
            // Each entry pairs an export with the sheet names, joined by commas, that the file
            // must hold after it runs.
            var exports = new List<(Action<string> Export, string Sheets)>
            {
                (p => CommonExcelHelper.Generate(new List<List<string>> { new List<string> { "a" } }, p), "sheet1"),
                (p => new EpPlusExcelHelper<EfficiencyAnalysisList>().GenerateExcel(Machines(2), p, false, EchartCategory.EfficiencyAnalysis), "sheet1,sheet2"),
                (p => new EpPlusForMachineHelper().GenerateExcel(new List<string> { "车间", "产线" }, new List<string> { "W1,L1" }, p), "sheet1"),
                (p => new EpPlusForQmsHelper<EfficiencyAnalysisList>().GenerateExcel(Machines(2), p), "sheet1"),
                (p => new EpPlusForTpmHelper().GenerateExcel(new List<string> { "车间" }, p), "sheet1"),
            };
            foreach (var (export, sheets) in exports)
            {
                var path = NewPath("again.xlsx");
                export(path);
                // Running the export a second time on the same path must leave a single set of
                // sheets, not added or renamed ones.
                export(path);
                using (var package = new ExcelPackage(new FileInfo(path)))
                {
                    Assert.Equal(sheets, string.Join(",", package.Workbook.Worksheets.Select(s => s.Name)));
                }
            }
        }

        [Fact]
        public void EnglishTemplateFromATypeIsReadBackIntoRows()
        {
            var path = NewPath("spare-types.xlsx");
            // With 1 as the last argument the generated headers come out in English.
            new EpPlusExcelTemplateHelper().GenerateTemplate(typeof(SparepartTypeList), path, 1);
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                var sheet = package.Workbook.Worksheets.First();
                Assert.Equal(new[] { "Level 1 type", "Level 2 type", "Level 3 type", "Level 4 type", "Level 5 type" }, Enumerable.Range(1, 5).Select(i => sheet.Cells[1, i].Text));
                // Select is lazy, so ToList is what forces the five cell assignments to run before
                // Save.
                new object[] { "电机", "轴承", "深沟球", "6204", "ZZ" }.Select((v, i) => sheet.Cells[2, i + 1].Value = v).ToList();
                package.Save();
            }
            using (var helper = new EpPlusExcelHelper<SparepartTypeList>(path, 1))
            {
                // CheckExcel must report nothing for the filled row before it is converted.
                Assert.Empty(helper.CheckExcel());
                var row = helper.ConvertSheetToList().Single();
                // LevelThourType reads the fourth column, "6204", and LevelFiveType the fifth.
                Assert.Equal(("电机", "6204", "ZZ"), (row.LevelOneType, row.LevelThourType, row.LevelFiveType));
            }
        }
    }
}
