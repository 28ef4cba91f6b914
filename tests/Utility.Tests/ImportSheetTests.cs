/*
 * Builds small workbooks with SheetFiles and runs them through EpPlusExcelHelper<T> and
 * EpPlusForQmsHelper<T>. Each test checks both the fault list from CheckExcel and the typed rows
 * from ConvertSheetToList. Row 1 of each sheet holds headers, so the first data row is sheet row
 * 2, and faults come back as "row,code" strings. The last test reads no file; it scans validation
 * attributes on ImportBase types.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Evnerix.Middlelayer.Utility.Helpers;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;
using static Utility.Tests.SheetFiles;

namespace Utility.Tests
{
    /// <summary>EpPlusExcelHelper&lt;T&gt; reads a sheet into rows and CheckExcel reports each row's faults.</summary>
    public class ImportSheetTests
    {
        /// <summary>
        /// Eleven headers in this order; every Row below must give its cells in the same order,
        /// since SheetFiles writes them by column position.
        /// </summary>
        private static readonly object[] UserHeaders = { "姓名", "性别", "部门", "岗位", "手机", "固话", "邮箱", "入职日期", "密码", "工号", "职级" };

        [Fact]
        public void UserSheetIsReadIntoRowsAndEveryRowIsChecked()
        {
            // These data rows land on sheet rows 2, 3 and 4; the third has a null name and work
            // code, a three-digit mobile and a malformed mail.
            var path = Write("users.xlsx", UserHeaders,
                Row("张三", "男", "生产部", "操作工", "13800000001", "", "zs@example.com", "2024-01-02", "", "A001", "P1"),
                Row("李四", "女", "生产部", "班长", "13800000002", "", "", "", "pw", "A002", ""),
                Row(null, "男", "质量部", "检验员", "123", "", "not-a-mail", "", "", null, ""));
            using (var helper = new EpPlusExcelHelper<UserList>(path))
            {
                var errors = helper.CheckExcel();
                // Only sheet row 4 yields faults, four of them in this order; rows 2 and 3 pass
                // despite their blank cells.
                Assert.Equal(new[] { "4,9100030", "4,9100002", "4,9100003", "4,9100052" }, errors);

                var rows = helper.ConvertSheetToList().ToList();
                Assert.Equal(3, rows.Count);
                Assert.Equal("张三", rows[0].Name);
                Assert.Equal("13800000001", rows[0].Mobile);
                Assert.Equal("A001", rows[0].Work_code);
                Assert.Equal("班长", rows[1].Usergroup);
                Assert.Equal("pw", rows[1].Password);
                // A null cell, left unwritten by SheetFiles, is read back as an empty string
                // rather than null.
                Assert.Equal("", rows[2].Name);
            }
        }

        [Fact]
        public void EnglishHeadersAreMatchedThroughTheLanguageDictionary()
        {
            // 职级 has no translation, so its header stays Chinese.
            var english = UserHeaders.Select(h => EpPlusLanguageHelper.LanguageDictionary.TryGetValue((string)h, out var en) ? en : h).ToArray();
            // Positions 4, 9 and 10 are the 手机, 工号 and 职级 headers, so both translated and
            // untranslated names are exercised.
            Assert.Equal(new object[] { "Mobile No.", "Employee ID", "职级" }, new[] { english[4], english[9], english[10] });
            var path = Write("users-en.xlsx", english,
                Row("Zhang", "M", "Prod", "Op", "13800000001", "", "", "", "", "A001", ""));
            using (var helper = new EpPlusExcelHelper<UserList>(path, 1))
            {
                // The mixed header row of English names plus one Chinese name still maps every
                // column, so no faults are reported.
                Assert.Empty(helper.CheckExcel());
                var row = helper.ConvertSheetToList().Single();
                Assert.Equal("13800000001", row.Mobile);
                Assert.Equal("A001", row.Work_code);
            }
        }

        [Fact]
        public void MissingHeaderMalformedNumberAndEmptySheetAreReported()
        {
            var spareHeaders = new object[] { "备件编号", "备件名称", "规格型号", "备件类型", "库存" };
            var path = Write("spare.xlsx", spareHeaders,
                Row("S1", "轴承", "6204", "轴承类", 5),
                Row("S2", "皮带", "A30", "传动", "many"));
            using (var helper = new EpPlusExcelHelper<SparepartListForImport>(path))
            {
                var errors = helper.CheckExcel();
                // Row 3's stock is no int; every other mapped header is absent on both rows.
                Assert.Contains("3,9100013", errors);
                // Row 2's stock is the int 5, so it raises no number fault.
                Assert.DoesNotContain("2,9100013", errors);
                // Counts the ExcelColumn-mapped properties minus the five headers present; each
                // data row must carry exactly that many copies of the absent-header code.
                var missing = typeof(SparepartListForImport).GetProperties().Count(p => p.GetCustomAttribute<ExcelColumn>() != null) - spareHeaders.Length;
                Assert.Equal(missing, errors.Count(e => e == "2,9100025"));
                Assert.Equal(missing, errors.Count(e => e == "3,9100025"));
            }

            var headerOnly = Write("header-only.xlsx", UserHeaders);
            using (var helper = new EpPlusExcelHelper<UserList>(headerOnly))
            {
                // With headers and no data rows, the fault list is a single code with no row
                // prefix.
                Assert.Equal(new[] { "9100015" }, helper.CheckExcel());
                Assert.Empty(helper.ConvertSheetToList());
            }
        }

        [Fact]
        public void AFormattedBlankHeaderCellAndBlankNumberCellsAreRead()
        {
            // Prepending null shifts every header one column right and leaves column A empty.
            var path = Write("users-styled.xlsx", new object[] { null }.Concat(UserHeaders).ToArray(),
                Row(null, "张三", "男", "生产部", "操作工", "13800000001", "", "", "", "", "A001", ""));
            // Reopens the saved file to bold the empty A1 cell, giving it a style but no value;
            // the check must still skip it.
            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(path)))
            {
                package.Workbook.Worksheets.First().Cells[1, 1].Style.Font.Bold = true;
                package.Save();
            }
            using (var helper = new EpPlusExcelHelper<UserList>(path))
            {
                Assert.Empty(helper.CheckExcel());
                Assert.Equal("A001", helper.ConvertSheetToList().Single().Work_code);
            }

            // Here the header row is written through Row, the same way as data.
            var spare = Write("spare-qms.xlsx", Row("备件编号", "备件名称", "规格型号", "备件类型", "生产厂商/品牌", "材质", "单价", "库存位置", "库存", "最低库存"),
                Row("S1", "轴承", "6204", "轴承类", "", "", "", "", 5, null));
            using (var helper = new EpPlusForQmsHelper<SparepartListForImport>(spare))
            {
                var row = helper.ConvertSheetToList(1).Single();
                // The int 5 fills Sku and the blank 最低库存 cell reads as 0.
                Assert.Equal(("S1", 5, 0), (row.Code, row.Sku, row.MinSku));
            }
        }

        [Fact]
        public void EveryValidationAttributeNamesAnImportEnumMember()
        {
            // IsAssignableFrom also matches ImportBase itself, so its own properties are scanned
            // too.
            var rows = typeof(ImportBase).Assembly.GetTypes().Where(t => typeof(ImportBase).IsAssignableFrom(t));
            foreach (var property in rows.SelectMany(t => t.GetProperties()))
            {
                foreach (var data in property.CustomAttributes.Where(a => a.AttributeType == typeof(EmptyValidate) || a.AttributeType == typeof(RegularExpressionValidate)))
                {
                    // The ImportEnum member name is the first constructor argument of
                    // EmptyValidate and the second of RegularExpressionValidate.
                    var name = data.ConstructorArguments[data.AttributeType == typeof(EmptyValidate) ? 0 : 1].Value.ToString();
                    // The message names the declaring type and property, so a failing attribute
                    // can be found.
                    Assert.True(Enum.IsDefined(typeof(ImportEnum), name), $"{property.DeclaringType.Name}.{property.Name}: {name}");
                }
            }
        }
    }
}
