/*
 * Builds and reads back the Excel sheet for importing machines, laid out as levelCount hierarchy
 * columns followed by machine fields at fixed offsets. GenerateExcel writes a template with
 * headers and pre-filled level rows. CheckExcel opens the file, keeps its first worksheet in the
 * sheet property and returns per-row error entries. ConvertSheetToList or ConvertSheetToListSkf
 * then reads that stored sheet, so either must run after CheckExcel on the same instance. The two
 * converters share the same row scan and differ only in how many columns they map, and Dispose
 * releases the stored worksheet.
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
    /// <summary>
    /// excel生成工具
    /// </summary>
    public class EpPlusForMachineHelper : IDisposable
    {
        /// <summary>
        /// Written only by CheckExcel and read by both converters; it stays null until CheckExcel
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
            // Removing the old file makes ExcelPackage create a new workbook rather than load the
            // previous one, where adding "sheet1" would meet an existing sheet of that name.
            if (File.Exists(filePath))
                File.Delete(filePath);
            using (ExcelPackage package = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("sheet1");

                // Headers go into row 1 starting at column A, each column given width 18
                // regardless of its text length.
                for (int i = 0; i < columns.Count; i++)
                {
                    sheet.Cells[1, i + 1].Value = columns[i];
                    sheet.Column(i + 1).Width = 18;
                }
                //自动调整行高
                sheet.Cells.Style.ShrinkToFit = true;

                // Level strings fill rows from 2 downward, one cell per comma-separated part;
                // "P,L" at index 1 fills A3 and B3.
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
        /// Result entries are "row,code" strings, for example "4,9100047" when row 4 has no value
        /// in column levelCount+1. An empty list means nothing was flagged, and a sheet with no
        /// used range gives one entry holding the NoRecordForImport value.
        /// </summary>
        public List<string> CheckExcel(string filePath, int levelCount)
        {
            if (!File.Exists(filePath))
                throw new Exception("excel file not found.");
            ExcelPackage package = new ExcelPackage(new FileInfo(filePath));
            if (package.Workbook == null || package.Workbook.Worksheets.Count <= 0)
                throw new Exception("read excel failed.");

            List<string> strs = new List<string>();

            // Kept so the converters read this worksheet instead of reopening the file.
            sheet = package.Workbook.Worksheets.First();
            // Dimension is null when the worksheet holds no values, so the early return comes
            // before Dimension is dereferenced.
            if (sheet.Dimension == null)
            {
                strs.Add(string.Format("{0}", (int)ImportEnum.NoRecordForImport));
                return strs;
            }
            int columnCount = sheet.Dimension.End.Column;
            // Rows are checked from 2 up to the row before the first row whose cells all show
            // blank text. With used rows 1–10 and row 6 blank, rows 2–5 are checked and rows 7–10
            // are ignored.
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
                // A row counts as blank only when every cell's displayed Text is empty or
                // whitespace.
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
                    // With levelCount 2, columns 1–2 are levels, column 3 is the machine ID, and
                    // columns 4, 6 and 7 must be non-empty. Column 5 (offset +3) and every column
                    // past offset +5 are not checked.
                    if (j <= levelCount)//层级编码
                    {
                        if (string.IsNullOrEmpty(sheet.Cells[i, j].Value?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100014));
                    }
                    else if (j == levelCount + 1)//设备标识
                    {
                        // The ID gets two separate codes: one when it is empty and another when it
                        // does not parse as an int.
                        var tmp = sheet.Cells[i, j].Value;
                        if (string.IsNullOrEmpty(tmp?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100047));
                        else
                        {
                            // A numeric cell arrives as a double, and a whole number such as 12
                            // converts to "12", so it passes. A value like "12.5" or "A1" fails
                            // int.TryParse and adds 9100048.
                            if (!int.TryParse(tmp.ToString(), out int id))
                                strs.Add(string.Format("{0},{1}", i, 9100048));
                        }

                    }
                    else if (j == levelCount + 2)//父集类型
                    {
                        if (string.IsNullOrEmpty(sheet.Cells[i, j].Value?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100009));
                    }
                    else if (j == levelCount + 4)//设备名称
                    {
                        if (string.IsNullOrEmpty(sheet.Cells[i, j].Value?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100008));
                    }
                    else if (j == levelCount + 5)//设备编码
                    {
                        if (string.IsNullOrEmpty(sheet.Cells[i, j].Value?.ToString()))
                            strs.Add(string.Format("{0},{1}", i, 9100010));
                    }

                }
            }

            return strs;
        }

        /// <summary>
        /// 读取excel文件，转为list<MachineEntityList>skf列表
        /// </summary>
        /// <param name="levelCount">层级数量</param>
        /// <returns></returns>
        public IEnumerable<MachineEntityList> ConvertSheetToListSkf(int levelCount)
        {
            List<MachineEntityList> entities = new List<MachineEntityList>();

            if (this.sheet == null)
                throw new Exception("read excel failed.");

            // Reads the worksheet stored by CheckExcel, so calling this first hits the null check
            // above and throws.
            int columnCount = sheet.Dimension.End.Column;
            // rowCount ends at the last row before the first fully blank one, or at the header row
            // when there are no data rows.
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

            // One entity is built per row in range, and values are copied as text without the int
            // check that CheckExcel applies to the ID.
            for (int i = 2; i <= rowCount; i++)
            {
                MachineEntityList entity = new MachineEntityList();
                for (int j = 1; j <= columnCount; j++)
                {
                    string value = sheet.Cells[i, j].Value?.ToString();
                    // Level cells are added in column order and stay null when empty, while every
                    // other field falls back to an empty string.
                    if (j <= levelCount)
                    {
                        entity.Levels.Add(value);
                    }
                    else
                    {
                        // Maps offsets +1 to +27; with levelCount 2, ID is column 3 and
                        // machine_size is column 29. Moving a column in the template puts its
                        // value into the wrong property without any error here.
                        if (j == levelCount + 1)
                            entity.ID = value ?? "";
                        else if (j == levelCount + 2)
                            entity.ParentType = value ?? "";
                        else if (j == levelCount + 3)
                            entity.ChildType = value ?? "";
                        else if (j == levelCount + 4)
                            entity.Name = value ?? "";
                        else if (j == levelCount + 5)
                            entity.Code = value ?? "";
                        else if (j == levelCount + 6)
                            entity.Factory = value ?? "";
                        else if (j == levelCount + 7)
                            entity.Model = value ?? "";
                        else if (j == levelCount + 8)
                            entity.MadeDate = value ?? "";
                        else if (j == levelCount + 9)
                            entity.FactoryCode = value ?? "";
                        else if (j == levelCount + 10)
                            entity.machine_name = value ?? "";

                        else if (j == levelCount + 11)
                            entity.machine_shortname = value ?? "";
                        else if (j == levelCount + 12)
                            entity.responsor = value ?? "";
                        else if (j == levelCount + 13)
                            entity.typical_application = value ?? "";
                        else if (j == levelCount + 14)
                            entity.inside_diameter = value ?? "";
                        else if (j == levelCount + 15)
                            entity.outside_diameter = value ?? "";
                        else if (j == levelCount + 16)
                            entity.radial_load = value ?? "";
                        else if (j == levelCount + 17)
                            entity.axial_load = value ?? "";
                        else if (j == levelCount + 18)
                            entity.pressure = value ?? "";
                        else if (j == levelCount + 19)
                            entity.speed = value ?? "";
                        else if (j == levelCount + 20)
                            entity.temperature = value ?? "";
                        else if (j == levelCount + 21)
                            entity.rotation = value ?? "";
                        else if (j == levelCount + 22)
                            entity.sample_lubrication = value ?? "";
                        else if (j == levelCount + 23)
                            entity.oil_lubrication = value ?? "";
                        else if (j == levelCount + 24)
                            entity.oil_hydraulic = value ?? "";
                        else if (j == levelCount + 25)
                            entity.signal_monitor = value ?? "";
                        else if (j == levelCount + 26)
                            entity.position = value ?? "";
                        else if (j == levelCount + 27)
                            entity.machine_size = value ?? "";
                    }
                };
                entities.Add(entity);

            }
            return entities;
        }

        /// <summary>
        /// 读取excel文件，转为list<MachineEntity>列表
        /// </summary>
        /// <param name="levelCount">层级数量</param>
        /// <returns></returns>
        public IEnumerable<MachineEntity> ConvertSheetToList(int levelCount)
        {
            List<MachineEntity> entities = new List<MachineEntity>();

            // Throws unless CheckExcel has already stored a worksheet on this instance.
            if (this.sheet == null)
                throw new Exception("read excel failed.");

            int columnCount = sheet.Dimension.End.Column;
            // Starts at the header row, so when row 2 is blank or absent the loop below builds no
            // entities. Each non-blank row moves the end forward until the first blank row stops
            // the scan.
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

            // Each row in range becomes one MachineEntity, with no checks beyond those CheckExcel
            // already reported.
            for (int i = 2; i <= rowCount; i++)
            {
                MachineEntity entity = new MachineEntity();
                for (int j = 1; j <= columnCount; j++)
                {
                    string value = sheet.Cells[i, j].Value?.ToString();
                    if (j <= levelCount)
                    {
                        entity.Levels.Add(value);
                    }
                    else
                    {
                        // Maps only offsets +1 to +9. Further columns, such as the ones
                        // ConvertSheetToListSkf reads from offset +10 onward, are read but
                        // assigned to nothing.
                        if (j == levelCount + 1)
                            entity.ID = value ?? "";
                        else if (j == levelCount + 2)
                            entity.ParentType = value ?? "";
                        else if (j == levelCount + 3)
                            entity.ChildType = value ?? "";
                        else if (j == levelCount + 4)
                            entity.Name = value ?? "";
                        else if (j == levelCount + 5)
                            entity.Code = value ?? "";
                        else if (j == levelCount + 6)
                            entity.Factory = value ?? "";
                        else if (j == levelCount + 7)
                            entity.Model = value ?? "";
                        else if (j == levelCount + 8)
                            entity.MadeDate = value ?? "";
                        else if (j == levelCount + 9)
                            entity.FactoryCode = value ?? "";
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
