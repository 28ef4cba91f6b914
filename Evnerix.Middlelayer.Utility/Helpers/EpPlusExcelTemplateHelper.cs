/*
 * Writes Excel workbooks with EPPlus. It produces three kinds of output: blank import templates
 * whose header row comes from properties tagged with the ExcelColumn attribute, generic data
 * sheets built from ImportGeneralObj lists, and an SN trace row filled into an existing workbook.
 * Every generator except GenerateTemplateFL deletes any file at the target path, adds a fresh
 * "sheet1" and writes cells with 1-based row and column indexes. Each one then saves inside a
 * using block, so the package is released when the call ends. The methods share no state, and each
 * call stands alone.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Evnerix.Middlelayer.Utility.ExcelImport;
using ExcelColumn = Evnerix.Middlelayer.Utility.ExcelImport.ExcelColumn;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    /// <summary>
    /// excel导入excel模板公共类
    /// </summary> 
    public class EpPlusExcelTemplateHelper
    {
        /// <summary>
        /// 生成excel模板方法
        /// </summary>
        /// <param name="ty">Model的Type</param>
        /// <param name="filePath">需要导出员工导入excel模板的路劲</param>
        /// <param name="language">0:中文 1:英文 2:繁体 3:越南文 </param>
        public void GenerateTemplate(System.Type ty, string filePath, int language = 0)
        {
            // Deleting first makes ExcelPackage start from an empty workbook instead of loading
            // the old file, where Worksheets.Add("sheet1") would meet a sheet that already has
            // that name.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (ExcelPackage package = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("sheet1");

                // Keeps only properties that carry ExcelColumn and lack DonnetCreateAttribute;
                // header columns follow the order GetProperties returns them in.
                var properties = ty.GetProperties().Where(x => x.CustomAttributes.Any(at => at.AttributeType == typeof(ExcelColumn)) && x.CustomAttributes.All(m => m.AttributeType != typeof(DonnetCreateAttribute))).ToList();
                // Header text is the attribute's ColumnName, replaced by its LanguageDictionary
                // entry when language is non-zero and the name is a key. Every non-zero language
                // uses the same dictionary, so 1, 2 and 3 give identical text here, and a name
                // missing from the dictionary stays as written.
                List<(PropertyInfo prop, string text)> columnNameAttrs = properties.Select(p => (prop: p, text: (language == 0 || !EpPlusLanguageHelper.LanguageDictionary.ContainsKey(p.GetCustomAttributes<ExcelColumn>().First().ColumnName)) ? p.GetCustomAttributes<ExcelColumn>().First().ColumnName : EpPlusLanguageHelper.LanguageDictionary[p.GetCustomAttributes<ExcelColumn>().First().ColumnName])).ToList();

                // add the first row 添加第一行头
                for (int i = 0; i < columnNameAttrs.Count; i++)
                {
                    // List index i lands in Excel column i+1 because EPPlus cells are 1-based;
                    // every header column is given width 18 regardless of its text.
                    sheet.Cells[1, i + 1].Value = columnNameAttrs[i].text;
                    sheet.Column(i + 1).Width = 18;
                }

                // Only cell A1 is centred; the other header cells keep the default alignment.
                sheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;           // 对齐方式-------水平
                // Set on the whole sheet's cell range, not just the header row.
                sheet.Cells.Style.ShrinkToFit = true;                                      //自动调整行高
                package.Save();
            }
        }

        /// <summary>
        /// 生成excel模板方法
        /// </summary>
        /// <param name="Data">需要导出的数据</param>
        /// <param name="filePath">需要导出数据的excel模板的路劲</param>
        /// <param name="language">0:中文 1:英文 2:繁体 3:越南文 </param>
        public void GenerateAutoCol(List<ImportGeneralObj> Data, string filePath, int language = 0)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (ExcelPackage package = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("sheet1");
                // Only Data[0] supplies the two header rows, while every element, including the
                // first, supplies one data row at 3+i. With two elements, data fills rows 3 and 4.
                for (int i = 0; i < Data.Count; i++)
                {
                    var Head = Data[i].Head;//表头
                    var Item = Data[i].Items;//字段
                    var Val = Data[i].Values;//值
                    // add the first row 添加第一行头
                    if (i == 0)
                    {
                        for (int j = 0; j < Head.Count; j++)
                        {
                            // Adjacent equal header texts are written once. For Head [A, A, B],
                            // column 1 gets A, column 2 gets no value and is flagged Merge, and
                            // column 3 gets B.
                            if (j > 0 && Head[j] == Head[j - 1])
                            {
                                sheet.Cells[1, j + 1].Merge = true;
                            }
                            else
                            {
                                sheet.Cells[1, j + 1].Value = Head[j];
                            }
                        }
                        // Row 2 holds the field names under the grouped headings of row 1.
                        for (int j = 0; j < Item.Count; j++)
                        {
                            sheet.Cells[2, j + 1].Value = Item[j];
                        }
                    }
                    for (int j = 0; j < Val.Count; j++)
                    {
                        sheet.Cells[3 + i, j + 1].Value = Val[j];
                    }
                }
                sheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                sheet.Cells.Style.ShrinkToFit = true;//自动调整行高
                package.Save();
            }
        }

        /// <summary>
        /// 导出SN追溯excel
        /// </summary>
        /// <param name="gts"></param>
        /// <param name="filePath"></param>
        public void GenerateTemplateFL(GeneralTrackingSnResultFL gts, string filePath)
        {
            // Unlike the other generators, this opens the existing file at filePath and writes
            // into its worksheet named SNTrace. Only row 3 is written, so rows already in the file
            // are kept.
            using (ExcelPackage package = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets["SNTrace"];
                // SN追溯信息
                TrackingSnStationFL snBody = gts.Bodys[0].RowsCols[0];
                // Columns 1 to 10 come from the first RowsCols entry of the first body, so Bodys
                // and its RowsCols each need at least one element.
                sheet.Cells[3, 1].Value = snBody.Sn;
                sheet.Cells[3, 2].Value = snBody.ProductCode;
                sheet.Cells[3, 3].Value = snBody.ProductNmae;
                sheet.Cells[3, 4].Value = snBody.spec;
                sheet.Cells[3, 5].Value = snBody.Line;
                sheet.Cells[3, 6].Value = snBody.WO;
                sheet.Cells[3, 7].Value = snBody.install_count;
                sheet.Cells[3, 8].Value = snBody.ordernumber;
                sheet.Cells[3, 9].Value = snBody.quantity;
                sheet.Cells[3, 10].Value = snBody.delivery_time;
                // Each RowsCols entry then adds four cells after column 10, taken from Items 0 to
                // 3, so every entry needs at least four Items. With two entries, columns 11–14 and
                // 15–18 are filled.
                int num = 11;
                for (int i = 0; i < gts.Bodys[0].RowsCols.Count; i++)
                {
                    sheet.Cells[3, num].Value = gts.Bodys[0].RowsCols[i].Items[0].Values;
                    sheet.Cells[3, num + 1].Value = gts.Bodys[0].RowsCols[i].Items[1].Values;
                    sheet.Cells[3, num + 2].Value = gts.Bodys[0].RowsCols[i].Items[2].Values;
                    sheet.Cells[3, num + 3].Value = gts.Bodys[0].RowsCols[i].Items[3].Values;
                    num = num + 4;
                }
                sheet.Cells.Style.ShrinkToFit = true;//自动调整行高

                package.Save();
            }

        }


        /// <summary>
        /// 生成excel模板方法
        /// </summary>
        /// <param name="Data">需要导出的数据</param>
        /// <param name="filePath">需要导出数据的excel模板的路劲</param>
        /// <param name="language">0:中文 1:英文 2:繁体 3:越南文 </param>
        public void GenerateAutoQualificationRate(List<ImportGeneralObj> Data, string filePath, int language = 0)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (ExcelPackage package = new ExcelPackage(new FileInfo(filePath)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("sheet1");
                // Like GenerateAutoCol but with a single header row taken from Data[0].Items and
                // no grouped heading, so Data[i] lands on row 2+i. With three elements, data fills
                // rows 2 to 4.
                for (int i = 0; i < Data.Count; i++)
                {
                    var Item = Data[i].Items;//字段
                    var Val = Data[i].Values;//值
                    // add the first row 添加第一行头
                    if (i == 0)
                        for (int j = 0; j < Item.Count; j++)
                            sheet.Cells[1, j + 1].Value = Item[j];
                    for (int j = 0; j < Val.Count; j++)
                        sheet.Cells[2 + i, j + 1].Value = Val[j];
                }
                sheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                sheet.Cells.Style.ShrinkToFit = true;//自动调整行高
                package.Save();
            }
        }

        /// <summary>
        /// Holds nothing to release, since each method disposes its own package through its using
        /// block.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
