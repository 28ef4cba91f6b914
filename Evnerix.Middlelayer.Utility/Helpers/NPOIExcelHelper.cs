/*
 * Writes a list of objects to .xls workbooks with NPOI, one row per object and one column per
 * property marked with ExcelColumn. Both paths select columns by reflection, read each value as a
 * string and parse it back into a typed cell. Export builds a new workbook with a bold title row
 * and a column-name row, and starts a new sheet when one fills up. GenerateExcelByTemplate opens
 * an existing .xls, fills its "data" sheet from the top and saves the result to another path. Each
 * path writes the workbook into a MemoryStream whose bytes are copied to the target file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    /// <summary>
    /// T needs only to derive from ImportBase and have a parameterless constructor; its columns are
    /// the public properties that carry ExcelColumn and lack DonnetExportAttribute.
    /// </summary>
    public class NPOIExcelHelper<T> : IDisposable where T : ImportBase, new()
    {
        /// <summary>
        /// Only a constructor or initializer can set a readonly field, and the only constructor is
        /// empty, so this stays 0 and both column lists use the ExcelColumn names as written.
        /// </summary>
        private readonly int _language;

        public NPOIExcelHelper()
        {
        }

        /// <summary>
        /// 按模板生成Excel
        /// </summary>
        /// <param name="list">对象列表</param>
        /// <param name="templateFilePath">模板路径</param>
        /// <param name="filePath">保存路径</param>
        public void GenerateExcelByTemplate(IEnumerable<T> list, string templateFilePath, string filePath, bool longTimeFormat = false)
        {
            // Only the template path is checked; FileMode.Create further down overwrites any file
            // already at filePath.
            if (!File.Exists(templateFilePath))
            {
                throw new Exception("template not exists failed.");
            }
            using (var file = new FileStream(templateFilePath, FileMode.Open, FileAccess.Read))
            {
                var hssfworkbook = new HSSFWorkbook(file);
                hssfworkbook.WriteProtectWorkbook("admin", "");

                // ExportTemplate fills the sheet named "data" and also touches the first two
                // sheets, so the template needs a sheet with that name and at least two sheets in
                // all.
                using (var stream = ExportTemplate(list, hssfworkbook, "data"))
                {
                    using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                    {
                        var bytes = stream.ToArray();
                        fileStream.Write(bytes, 0, bytes.Length);
                        fileStream.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// 把对象列表以导出Excel的形式到指定的文件
        /// </summary>
        /// <param name="list">对象列表</param>
        /// <param name="strHeaderText">表头名</param>
        /// <param name="strFileName">保存路径</param>
        public void Export(IEnumerable<T> list, string strHeaderText, string strFileName)
        {
            // The private overload builds the whole workbook in memory; its bytes are then copied
            // to strFileName.
            using (var ms = Export(list, strHeaderText))
            {
                using (var fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                {
                    var data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
            }
        }

        /// <summary>
        /// 把对象列表以导出Excel的形式到MemoryStream
        /// </summary>
        /// <param name="list">对象列表</param>
        /// <param name="strHeaderText">表头名</param>
        /// <returns></returns>
        private MemoryStream Export(IEnumerable<T> list, string strHeaderText)
        {
            // Properties come in the order GetProperties returns them, and index j in props is
            // also the cell's column index. The header is the first ExcelColumn name, replaced by
            // its EpPlusLanguageHelper entry only when _language is non-zero and the name is a
            // key.
            var props = typeof(T).GetProperties().Where(f => f.CustomAttributes.Any(IsExcelColumnAttribute) && f.CustomAttributes.All(m => m.AttributeType != typeof(DonnetExportAttribute)))
                .Select(p => new { Property = p, Column = _language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName) ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName] }).ToList();
            var workbook = new HSSFWorkbook();
            var sheet = workbook.CreateSheet();

            HSSFCellStyle dateStyle = workbook.CreateCellStyle() as HSSFCellStyle;
            var format = workbook.CreateDataFormat();
            dateStyle.DataFormat = format.GetFormat("yyyy-MM-dd");
            // One style for all data cells: .xls holds about 4,000 styles per workbook.
            var dataStyle = workbook.CreateCellStyle();
            dataStyle.Alignment = HorizontalAlignment.Left;

            int rowIndex = 0;
            // An empty list never enters the loop, so the result is a workbook with one blank
            // sheet that has no title row and no column row.
            foreach (T t in list.ToList())
            {
                // A sheet holds row 0 for the title, row 1 for the column names and rows 2 to
                // 65534 for data, which is 65533 objects. After the object at row 65534 is
                // written, rowIndex becomes 65535, so the next object opens a new sheet, gets its
                // own header rows, and is written at row 2.
                if (rowIndex == 65535 || rowIndex == 0)//如果行数等于65535行就重新创建一个
                {
                    if (rowIndex != 0)
                    {
                        sheet = workbook.CreateSheet();
                    }

                    #region 表头及样式

                    var headerRow = sheet.CreateRow(0);
                    headerRow.HeightInPoints = 25; //设置行高
                    headerRow.CreateCell(0).SetCellValue(strHeaderText); //设置标题
                    var headStyle = workbook.CreateCellStyle();
                    headStyle.Alignment = HorizontalAlignment.Center;
                    var font = workbook.CreateFont();
                    font.FontHeightInPoints = 20; //设置标题字体大小
                    font.Boldweight = 700;//文字加粗
                    headStyle.SetFont(font);
                    headerRow.GetCell(0).CellStyle = headStyle;
                    sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, props.Count() - 1));
                    #endregion

                    #region 列头及样式

                    var propertyRow = sheet.CreateRow(1);
                    var headStyleproperty = workbook.CreateCellStyle();
                    headStyleproperty.Alignment = HorizontalAlignment.Center;
                    var font2 = workbook.CreateFont();
                    font2.FontHeightInPoints = 10;
                    font2.Boldweight = 700;
                    headStyleproperty.SetFont(font2);
                    for (int i = 0; i < props.Count(); ++i)
                    {
                        propertyRow.CreateCell(i).SetCellValue(props[i].Column);
                    }
                    // Set after the two header rows so that the current object goes to row 2 of
                    // the sheet.
                    rowIndex = 2;
                    #endregion
                }
                #region 填充内容
                var dataRow = sheet.CreateRow(rowIndex);
                for (int j = 0; j < props.Count; j++)
                {
                    var item = props[j];
                    var newCell = dataRow.CreateCell(j);
                    newCell.CellStyle = dataStyle;
                    // The value is read as a string and then parsed back into its type, so
                    // unparseable or null values end up as 0, false, MinValue or an empty string.
                    // A nullable property with a value is written as its underlying type; a null
                    // one falls to the default branch and is written as an empty cell.
                    string drValue = t.GetType().InvokeMember(item.Property.Name, BindingFlags.GetProperty, null, t, null).ToStr();
                    // The branch is chosen by the full name of the property type, or of the type
                    // inside Nullable<>. Only the names listed below produce typed cells; any
                    // other type, such as float, Guid or an enum, falls to default and is written
                    // as an empty cell.
                    switch ((drValue == "" ? null : Nullable.GetUnderlyingType(item.Property.PropertyType) ?? item.Property.PropertyType).ToStr())
                    {
                        case "System.String": //字符串类型
                            newCell.SetCellValue(drValue);
                            break;
                        case "System.DateTime": //日期类型
                            DateTime dateV;
                            DateTime.TryParse(drValue, out dateV);
                            newCell.SetCellValue(dateV);
                            // Only date cells switch to dateStyle; the time of day is stored but
                            // displayed only as yyyy-MM-dd.
                            newCell.CellStyle = dateStyle;//格式化显示
                            break;
                        case "System.Boolean": //布尔型
                            bool boolV = false;
                            bool.TryParse(drValue, out boolV);
                            newCell.SetCellValue(boolV);
                            break;
                        case "System.Int16": //整型
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Byte":
                            // Excel keeps every number as a double, so Int64 values above 2^53
                            // (9,007,199,254,740,992) lose their lowest digits.
                            long intV = 0;
                            long.TryParse(drValue, out intV);
                            newCell.SetCellValue(intV);
                            break;
                        case "System.Decimal": //浮点型
                        case "System.Double":
                            // Decimal also goes through double, so a value with more than about 15
                            // significant digits, such as 1234567890.123456789, is rounded.
                            double doubV = 0;
                            double.TryParse(drValue, out doubV);
                            newCell.SetCellValue(doubV);
                            break;
                        case "System.DBNull": //空值处理
                            newCell.SetCellValue("");
                            break;
                        default:
                            newCell.SetCellValue("");
                            break;
                    }
                }
                #endregion
                rowIndex++;
            }
            // The using block disposes the stream while returning it, so callers may only call
            // ToArray on it; Read, Write or setting Position would throw ObjectDisposedException.
            using (MemoryStream ms = new MemoryStream())
            {
                workbook.Write(ms);
                ms.Flush();
                ms.Position = 0;
                return ms;
            }
        }

        /// <summary>
        /// Matches the exact ExcelColumn type only, so a property marked with a subclass of
        /// ExcelColumn is not selected.
        /// </summary>
        internal static bool IsExcelColumnAttribute(CustomAttributeData y)
        {
            return y.AttributeType == typeof(ExcelColumn);
        }

        #region 根据模板导出

        private MemoryStream ExportTemplate(IEnumerable<T> list, HSSFWorkbook workbook, string sheetname)
        {
            // Uses the same column selection and header naming as Export, so the template's
            // columns must follow T's property order.
            var props = typeof(T).GetProperties().Where(f => f.CustomAttributes.Any(IsTemplateExcelColumnAttribute) && f.CustomAttributes.All(m => m.AttributeType != typeof(DonnetExportAttribute)))
                .Select(p => new { Property = p, Column = _language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName) ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName] }).ToList();

            // The template must contain this sheet; row 0 receives the column names and data
            // starts at row 1.
            var sheet = workbook.GetSheet(sheetname);
            var propertyRow = sheet.CreateRow(0);
            for (int i = 0; i < props.Count(); ++i)
            {
                propertyRow.CreateCell(i).SetCellValue(props[i].Column);
            }

            var dataStyle = workbook.CreateCellStyle();
            dataStyle.Alignment = HorizontalAlignment.Left;
            int rowIndex = 1;
            // Unlike Export, rows are not split across sheets, so the whole list must fit on this
            // one sheet.
            foreach (T t in list.ToList())
            {
                #region 填充内容
                // Existing template rows and cells are reused, so cells to the right of the last
                // property column, and any formulas there, keep their content. The reused cells
                // get dataStyle in place of the template's style.
                var dataRow = sheet.GetRow(rowIndex) ?? sheet.CreateRow(rowIndex);
                for (int j = 0; j < props.Count; j++)
                {
                    var item = props[j];
                    var newCell = dataRow.GetCell(j) ?? dataRow.CreateCell(j);
                    newCell.CellStyle = dataStyle;
                    string drValue = t.GetType().InvokeMember(item.Property.Name, BindingFlags.GetProperty, null, t, null).ToStr();
                    switch ((drValue == "" ? null : Nullable.GetUnderlyingType(item.Property.PropertyType) ?? item.Property.PropertyType).ToStr())
                    {
                        case "System.String": //字符串类型
                            newCell.SetCellValue(drValue);
                            break;
                        case "System.DateTime": //日期类型
                            DateTime dateV;
                            DateTime.TryParse(drValue, out dateV);
                            newCell.SetCellValue(dateV);
                            break;
                        case "System.Boolean": //布尔型
                            bool boolV = false;
                            bool.TryParse(drValue, out boolV);
                            newCell.SetCellValue(boolV);
                            break;
                        case "System.Int16": //整型
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Byte":
                            long intV = 0;
                            long.TryParse(drValue, out intV);
                            newCell.SetCellValue(intV);
                            break;
                        case "System.Decimal": //浮点型
                        case "System.Double":
                            double doubV = 0;
                            double.TryParse(drValue, out doubV);
                            newCell.SetCellValue(doubV);
                            break;
                        case "System.DBNull": //空值处理
                            newCell.SetCellValue("");
                            break;
                        default:
                            newCell.SetCellValue("");
                            break;
                    }
                }
                #endregion
                rowIndex++;
            }

            // Marks these two sheets so Excel recalculates their formulas when the file opens,
            // which lets formulas over the new data show current results.
            workbook.GetSheetAt(0).ForceFormulaRecalculation = true;
            workbook.GetSheetAt(1).ForceFormulaRecalculation = true;

            using (MemoryStream ms = new MemoryStream())
            {
                workbook.Write(ms);
                ms.Flush();
                ms.Position = 0;
                return ms;
            }
        }
        #endregion

        /// <summary>
        /// Empty: the helper keeps no stream or workbook between calls, since each method opens and
        /// closes its own.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Same exact-type test as IsExcelColumnAttribute, used by ExportTemplate's column
        /// selection.
        /// </summary>
        internal static bool IsTemplateExcelColumnAttribute(CustomAttributeData y)
        {
            return y.AttributeType == typeof(ExcelColumn);
        }
    }
}
