/*
 * Builds and reads back the Excel sheet for importing beat settings, whose rows begin with
 * levelCount hierarchy columns followed by data columns at fixed offsets. GenerateExcel writes a
 * template with headers and pre-filled level rows. CheckExcel opens a file, stores its first
 * worksheet in the sheet property and returns per-row error entries. ConvertSheetToList then reads
 * that stored sheet into BeatSetEntity objects, so it must run after CheckExcel on the same
 * instance. Dispose releases the stored worksheet.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Evnerix.Middlelayer.Utility.ExcelImport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    public class EpPlusForBeatSetHelper : IDisposable
    {
        /// <summary>
        /// Set only by CheckExcel and read by ConvertSheetToList; it stays null until CheckExcel
        /// has passed its file and workbook checks.
        /// </summary>
        private ExcelWorksheet sheet { get; set; }
        /// <summary>
        /// 生成excel模板
        /// </summary>
        /// <param name="columns">表格的表头</param>
        /// <param name="levels">层级</param>
        /// <param name="filePath">excel存放的路径，带后缀文件名。如：C:\۰۰۰excel.xlsx</param>
        public void GenerateExcel(List<string> columns, List<string> levels, string filePath)
        {
            // Removing the old file lets ExcelPackage create a new workbook instead of loading the
            // previous one.
            if (File.Exists(filePath))
                File.Delete(filePath);
            using (ExcelPackage package = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("sheet1");

                for (int i = 0; i < columns.Count; i++)
                {
                    sheet.Cells[1, i + 1].Value = columns[i];
                    sheet.Column(i + 1).Width = 18;
                }
                //自动调整行高
                sheet.Cells.Style.ShrinkToFit = true;

                // Each levels string becomes one row from row 2 downward, and its comma-separated
                // parts fill the columns left to right; "A,B,C" at index 0 fills A2, B2 and C2.
                for (int i = 0; i < levels.Count; i++)
                {
                    var temp = levels[i].Split(',');

                    for (int j = 0; j < temp.Length; j++)
                    {
                        sheet.Cells[i + 2, j + 1].Value = temp[j];
                    }
                }
                package.Save();
            }
        }

        /// <summary>
        /// Returns an empty list when every checked cell is acceptable. Otherwise each entry is
        /// "row,code", using the 1-based sheet row; for example, "5,9100016" means row 5 has no
        /// value in column levelCount+1. A sheet with no used range instead yields a single entry
        /// holding the NoRecordForImport value.
        /// </summary>
        public List<string> CheckExcel(string filePath, int levelCount)
        {
            if (!File.Exists(filePath))
                throw new Exception("excel file not found.");
            ExcelPackage package = new ExcelPackage(new FileInfo(filePath));
            if (package.Workbook == null || package.Workbook.Worksheets.Count <= 0)
                throw new Exception("read excel failed.");

            List<string> strs = new List<string>();

            // Only the first worksheet is checked and kept; any later sheets are ignored.
            sheet = package.Workbook.Worksheets.First();
            // Dimension is null when the sheet holds no values, so the method returns here before
            // Dimension is read.
            if (sheet.Dimension == null)
            {
                strs.Add(string.Format("{0}", (int)ImportEnum.NoRecordForImport));
                return strs;
            }
            int columnCount = sheet.Dimension.End.Column;
            // rowCount starts at the used row count and is cut to the row before the first data
            // row whose cells all show blank text. ConvertSheetToList applies the same cut, so
            // rows after a gap are neither checked nor imported.
            int rowCount = sheet.Dimension.Rows;

            for (int i = 2; i <= sheet.Dimension.Rows; i++)
            {
                List<string> colVal = new List<string>();
                for (int j = 1; j <= columnCount; j++)
                {
                    var val = sheet.Cells[i, j];
                    if (val != null)
                        colVal.Add(val.Text);
                }
                // Text is the displayed text, so a row whose cells are empty or hold only spaces
                // counts as blank.
                if (colVal.All(string.IsNullOrWhiteSpace))
                {
                    rowCount = i - 1;
                    break;
                }
            }

            for (int i = 2; i <= rowCount; i++)
            {
                for (int j = 1; j <= columnCount; j++)
                {
                    // Columns are matched by offset from levelCount. With levelCount 3, columns
                    // 1–3 are levels, column 4 is the program number, and columns 6, 7, 8 and 10
                    // must also be non-empty. Columns 14 and 15 hold the start and end times,
                    // while offsets +2, +6, +8, +9, +10 and anything past +12 are not checked.
                    if (j <= levelCount)//层级编码
                    {
                        // Value?.ToString() treats a null cell and an empty string the same way,
                        // so either one adds the code.
                        if (string.IsNullOrEmpty(sheet.Cells[i, j].Value?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100014));
                    }
                    else if (j == levelCount + 1)//程序号
                    {
                        if (string.IsNullOrEmpty(sheet.Cells[i, j].Value?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100016));
                    }
                    else if (j == levelCount + 3)//产品图号
                    {
                        if (string.IsNullOrEmpty(sheet.Cells[i, j].Value?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100006));
                    }
                    else if (j == levelCount + 4)//工序名称
                    {
                        if (string.IsNullOrEmpty(sheet.Cells[i, j].Value?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100045));
                    }
                    else if (j == levelCount + 5)//时间定额
                    {
                        if (string.IsNullOrEmpty(sheet.Cells[i, j].Value?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100034));
                    }
                    else if (j == levelCount + 7)//产量
                    {
                        if (string.IsNullOrEmpty(sheet.Cells[i, j].Value?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100035));
                    }
                    else if (j == levelCount + 11)//开始时间
                    {
                        var tmp = sheet.Cells[i, j].Value;
                        if (string.IsNullOrEmpty(tmp?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100049));
                        else
                        {
                            // A time passes when EPPlus read it as a DateTime, as a double
                            // (Excel's date serial number) or as text that DateTime.TryParse
                            // accepts under the current culture. Anything else adds 9100012, the
                            // same code the end-time check uses.
                            if (!(tmp is DateTime) && !(tmp is double) && !DateTime.TryParse(tmp.ToString(), out DateTime dt))
                                strs.Add(string.Format("{0},{1}", i, 9100012));
                        }
                    }
                    else if (j == levelCount + 12)//结束时间
                    {
                        var tmp = sheet.Cells[i, j].Value;
                        if (string.IsNullOrEmpty(tmp?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100050));
                        else
                        {
                            if (!(tmp is DateTime) && !(tmp is double) && !DateTime.TryParse(tmp.ToString(), out DateTime dt))
                                strs.Add(string.Format("{0},{1}", i, 9100012));
                        }
                    }
                }
            }

            return strs;
        }

        /// <summary>
        /// 读取excel文件，转为list<BeatSetEntity>列表
        /// </summary>
        /// <param name="levelCount">层级数量</param>
        /// <returns></returns>
        public IEnumerable<BeatSetEntity> ConvertSheetToList(int levelCount)
        {
            List<BeatSetEntity> entities = new List<BeatSetEntity>();

            // Throws unless CheckExcel has already stored a worksheet on this instance.
            if (this.sheet == null)
                throw new Exception("read excel failed.");

            int columnCount = sheet.Dimension.End.Column;
            // Here rowCount is advanced on every non-blank row, so it stops at the last row before
            // the first blank one, or at 1 when row 2 is blank or missing. In that case no row
            // yields an entity.
            int rowCount = 1;
            for (int i = 2; i <= sheet.Dimension.Rows; i++)
            {
                List<string> colVal = new List<string>();
                for (int j = 1; j <= columnCount; j++)
                {
                    var val = sheet.Cells[i, j];
                    if (val != null)
                        colVal.Add(val.Text);
                }
                if (colVal.All(string.IsNullOrWhiteSpace))
                {
                    rowCount = i - 1;
                    break;
                }
                rowCount = i;
            }

            // Each row from 2 to rowCount becomes one entity without any validation; missing
            // values are reported only by CheckExcel.
            for (int i = 2; i <= rowCount; i++)
            {
                BeatSetEntity entity = new BeatSetEntity();
                for (int j = 1; j <= columnCount; j++)
                {
                    string value = sheet.Cells[i, j].Value?.ToString();
                    // The first levelCount cells go into Levels in column order and keep null for
                    // empty cells, whereas the other fields get a fallback string.
                    if (j <= levelCount)
                    {
                        entity.Levels.Add(value);
                    }
                    else
                    {
                        // Fields follow the template's fixed column order after the levels, and
                        // columns past levelCount+12 are read but assigned to nothing. YieldRate
                        // is the only field with a non-empty fallback, so an empty cell gives "1".
                        if (j == levelCount + 1)
                            entity.ProgramNo = value??"";
                        else if (j == levelCount + 2)
                            entity.ProductName = value??"";
                        else if(j == levelCount + 3)
                            entity.ProductDrawingCode = value ?? "";
                        else if(j == levelCount + 4)
                            entity.RouteName = value ?? "";
                        else if (j == levelCount + 5)
                            entity.CycleTime = value ?? "";
                        else if (j == levelCount + 6)
                            entity.UpDownBesat = value ?? "";
                        else if(j ==levelCount +7)
                            entity.OutPut = value ?? "";
                        else if(j == levelCount + 8)
                            entity.ChangeModelTime = value ?? "";
                        else if(j == levelCount + 9)
                            entity.YieldRate = value??"1";
                        else if(j == levelCount + 10)
                            entity.RouteNumber = value ?? "";
                        else if(j == levelCount + 11)
                            entity.StartTime = value ?? "";
                        else if(j == levelCount + 12)
                            entity.EndTime = value ?? "";
                    }
                };
                entities.Add(entity);
                
            }
            return entities;
        }
        public void Dispose()
        {
            // Disposes the worksheet stored by CheckExcel; nothing happens when CheckExcel never
            // stored one.
            sheet?.Dispose();
        }
    }
}
