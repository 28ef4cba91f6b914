/*
 * Covers the spreadsheet readers for sections, machines, cycle times, work groups and TPM plans.
 * Each test writes a workbook through SheetFiles and calls CheckExcel on a helper to get its list
 * of messages. It then calls ConvertSheetToList on the same helper, which takes no path and so
 * reads the sheet CheckExcel loaded. The tests show that converters still return rows that were
 * reported, that a header-only sheet gives no messages and no rows, and that a workbook written
 * with no rows gives one message from every reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Utility.Helpers;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;
using static Utility.Tests.SheetFiles;

namespace Utility.Tests
{
    /// <summary>The fixed-layout readers (CheckExcel(path, levelCount), then ConvertSheetToList).</summary>
    public class FixedLayoutReaderTests
    {
        [Fact]
        public void SectionSheetGivesLevelPathsAndBlankLevelsAreReported()
        {
            // Three level columns; the second data row leaves its middle level blank.
            var path = Write("sections.xlsx", Row("工厂", "车间", "产线"),
                Row("F1", "W1", "L1"), Row("F1", null, "L2"), Row("F1", "W2", "L3"));
            using (var helper = new EpPlusForSectionHelper())
            {
                // Only the blank level is reported, as a single message.
                Assert.Equal(new[] { "3,9100046" }, helper.CheckExcel(path, 3));
                var sections = helper.ConvertSheetToList(3).ToList();
                // The reported row is still converted, so all three rows come back.
                Assert.Equal(3, sections.Count);
                Assert.Equal(new[] { "F1", "W2", "L3" }, sections[2].Levels);
            }
        }

        [Fact]
        public void MachineSheetGivesMachinesWithTheirLevels()
        {
            // The two level columns come first, so with a level count of 2 the ID sits in the
            // third column.
            var headers = Row("车间", "产线", "设备ID", "设备分类(一级)", "设备分类(二级)", "设备名称", "固定资产编号", "生产商", "设备型号", "入固日期", "出厂编号");
            var path = Write("machines.xlsx", headers,
                Row("W1", "L1", "101", "CNC", "Lathe", "M-101", "A-101", "Acme", "T1", "2020-05-01", "F-1"),
                Row("W1", "L2", "x", "CNC", null, null, "A-102"));
            using (var helper = new EpPlusForMachineHelper())
            {
                // The second row, with ID x and no child type or name, is reported with two
                // messages.
                Assert.Equal(new[] { "3,9100048", "3,9100008" }, helper.CheckExcel(path, 2));
                // The first row maps column by column onto the machine fields.
                var machine = helper.ConvertSheetToList(2).First();
                Assert.Equal(new[] { "W1", "L1" }, machine.Levels);
                Assert.Equal(("101", "CNC", "Lathe", "M-101", "A-101"), (machine.ID, machine.ParentType, machine.ChildType, machine.Name, machine.Code));
                Assert.Equal(("Acme", "T1", "2020-05-01", "F-1"), (machine.Factory, machine.Model, machine.MadeDate, machine.FactoryCode));
            }

            // Eighteen extra columns follow the eleven standard ones, holding values v1 to v18.
            var skf = Write("machines-skf.xlsx", headers.Concat(Enumerable.Range(1, 18).Select(i => (object)("E" + i))).ToArray(),
                Row("W1", "L1", "101", "CNC", "", "M-101", "A-101", "", "", "", "").Concat(Enumerable.Range(1, 18).Select(i => (object)("v" + i))).ToArray());
            using (var helper = new EpPlusForMachineHelper())
            {
                // Blank strings in child type and the later standard columns bring no message
                // here.
                Assert.Empty(helper.CheckExcel(skf, 2));
                var machine = helper.ConvertSheetToListSkf(2).Single();
                // ConvertSheetToListSkf reads the extra columns: v1 as machine_name, v10 as speed,
                // and v17 and v18 as position and machine_size.
                Assert.Equal(("v1", "v10", "v17", "v18"), (machine.machine_name, machine.speed, machine.position, machine.machine_size));
            }
        }

        [Fact]
        public void BeatSetSheetGivesCycleTimesAndBadDatesAreReported()
        {
            // One level column. The rows differ in a blank yield factor, an end time text that is
            // not a date, and times stored as date cells.
            var path = Write("beats.xlsx", Row("产线", "加工程序号", "产品名称", "产品图纸号", "工序名称", "标准节拍", "上下料节拍", "日标准产量", "换型时间", "产量系数", "工序顺序", "开始时间", "结束时间"),
                Row("L1", "O100", "Shaft", "D-1", "Turning", "60", "5", "800", "30", null, "10", "2024-01-01", "2024-12-31"),
                Row("L1", "O200", "Shaft", "D-1", "Milling", "90", "5", "500", "30", "1", "20", "2024-01-01", "someday"),
                Row("L1", "O300", "Shaft", "D-1", "Grinding", "90", "5", "500", "30", "1", "30", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31)));
            using (var helper = new EpPlusForBeatSetHelper())
            {
                // Only the second row's unreadable end time is reported; the date cells of the
                // third row pass.
                Assert.Equal(new[] { "3,9100012" }, helper.CheckExcel(path, 1));
                var first = helper.ConvertSheetToList(1).First();
                Assert.Equal(new[] { "L1" }, first.Levels);
                // The blank yield factor comes back as 1, and the end time as the text written in
                // the cell.
                Assert.Equal(("O100", "Turning", "60", "800", "1", "2024-12-31"), (first.ProgramNo, first.RouteName, first.CycleTime, first.OutPut, first.YieldRate, first.EndTime));
            }
        }

        [Fact]
        public void WorkGroupSheetGivesShiftsPerDateFromTheHeader()
        {
            // Code, department and group sit in columns 1, 5 and 9; from column 12 on, each header
            // cell is a date over one shift column.
            var header = new object[] { "工号", "", "", "", "部门", "", "", "", "轮班组", "", "", "2024-03-01", "2024-03-02", "2024-03-03" };
            var path = Write("groups.xlsx", header,
                Row("A001", "", "", "", "生产部", "", "", "", "甲班", "", "", "早班", "中班", "休息"),
                Row(null, "", "", "", "生产部", "", "", "", "乙班", "", "", "中班", null, "早班"));
            using (var helper = new EpPlusForWorkGroupHelper())
            {
                // The second row, which lacks its code and one shift, is reported with two
                // messages.
                Assert.Equal(new[] { "3,9100052", "3,9100054" }, helper.CheckExcel(path));
                // Both rows are still converted.
                var groups = helper.ConvertSheetToList().ToList();
                Assert.Equal(2, groups.Count);
                // StartDate is the header of the first date column, not a value from the row.
                Assert.Equal(("A001", "生产部", "甲班", "2024-03-01"), (groups[0].Code, groups[0].SectionName, groups[0].GroupName, groups[0].StartDate));
                // DateList holds the row's shift cells in header order.
                Assert.Equal(new List<string> { "早班", "中班", "休息" }, groups[0].DateList);
            }
        }

        [Fact]
        public void HeaderOnlySheetsGiveNoRowsAndEmptySheetsAreReported()
        {
            var headerOnly = Write("header-only.xlsx", Row("车间", "产线", "设备ID"));
            var empty = Write("empty.xlsx");
            using (var section = new EpPlusForSectionHelper())
            using (var machine = new EpPlusForMachineHelper())
            using (var beat = new EpPlusForBeatSetHelper())
            using (var tpm = new EpPlusForTpmHelper())
            using (var group = new EpPlusForWorkGroupHelper())
            {
                // A workbook without rows gives this single message from every reader; the work
                // group reader takes no level count.
                Assert.Equal(new[] { "9100015" }, section.CheckExcel(empty, 2));
                Assert.Equal(new[] { "9100015" }, machine.CheckExcel(empty, 2));
                Assert.Equal(new[] { "9100015" }, beat.CheckExcel(empty, 2));
                Assert.Equal(new[] { "9100015" }, tpm.CheckExcel(empty, 2));
                Assert.Equal(new[] { "9100015" }, group.CheckExcel(empty));

                // A header alone is no error, and no converter yields rows from it.
                Assert.Empty(section.CheckExcel(headerOnly, 2));
                Assert.Empty(section.ConvertSheetToList(2));
                Assert.Empty(machine.CheckExcel(headerOnly, 2));
                Assert.Empty(machine.ConvertSheetToList(2));
                Assert.Empty(machine.ConvertSheetToListSkf(2));
                Assert.Empty(beat.CheckExcel(headerOnly, 2));
                Assert.Empty(beat.ConvertSheetToList(2));
                Assert.Empty(tpm.CheckExcel(headerOnly, 2));
                Assert.Empty(tpm.ConvertSheetToList(2));
                Assert.Empty(tpm.ConvertSheetToList(2, 0));
                Assert.Empty(tpm.ConvertSheetToListSkf());
                Assert.Empty(group.CheckExcel(headerOnly));
                Assert.Empty(group.ConvertSheetToList());
            }
        }

        [Fact]
        public void TpmPlanSheetsGivePlanRowsWithTheirSections()
        {
            var helper = new EpPlusForTpmHelper();
            // GetTemplateColumns lists a template type's column headers; the first is 产线结构, which
            // a sheet replaces with its own level columns.
            var template = helper.GetTemplateColumns(typeof(LevelPlanTemplate));
            Assert.Equal("产线结构", template[0]);
            // The level columns stand where the template's 产线结构 stands.
            var headers = new List<object> { "车间", "产线" }.Concat(template.Skip(1)).ToArray();
            // Cells line up with the headers: levels W1 and L1, then the template's columns from
            // machine M-101 to the remark.
            var row = new object[] { "W1", "L1", "M-101", "检查油位", 1, 2, "10", "5", "mm", "A", "漏油", 15, 7, 2, "2024-01-01/2024-12-31", "2024-01-02", "张三,李四", "备注" };
            // The second row lacks its first level.
            var path = Write("plans.xlsx", headers, row, Row(null, "L2", "M-102"));
            // That missing level is the only message, and both rows still convert.
            Assert.Equal(new[] { "3,9100046" }, helper.CheckExcel(path, 2));
            var plans = helper.ConvertSheetToList(2, 0).ToList();
            Assert.Equal(2, plans.Count);
            var plan = plans[0];
            Assert.Equal(new[] { "W1", "L1" }, plan.sections);
            Assert.Equal(("M-101", "检查油位", 1, 2, "10", "5"), (plan.machine, plan.content, plan.mode, plan.value_type, plan.up_limit, plan.lower_limit));
            Assert.Equal((15, 7, 2, "2024-01-01/2024-12-31", "张三,李四", "备注"), (plan.standard_time, plan.instruction_cycle, plan.date_rang, plan.instruction_time, plan.name, plan.remark));
            helper.Dispose();

            // The headers of the Skf template are written in reverse, and the row is reversed to
            // match, starting with the remark and ending with machine 101.
            var skfHeaders = new EpPlusForTpmHelper().GetTemplateColumns(typeof(LevelPlanTemplateSkf)).Cast<object>().Reverse().ToArray();
            var skfRow = new object[] { "备注", "扳手", "滤芯", "张三", "2024-01-02", "", 1, 30, 20, "漏油", "B", "bar", "", "", 1, 2, "更换滤芯", 101 };
            // This helper gets its file through the constructor, and no CheckExcel call comes
            // before the conversion.
            using (var skf = new EpPlusForTpmHelper(Write("plans-skf.xlsx", skfHeaders, skfRow)))
            {
                var plan2 = skf.ConvertSheetToListSkf().Single();
                // The fields still land right despite the reversed order, so ConvertSheetToListSkf
                // finds columns by header text rather than by position.
                Assert.Equal((101, "更换滤芯", 2, 1, "漏油", 30, "滤芯", "扳手"), (plan2.machine, plan2.content, plan2.mode, plan2.value_type, plan2.faultmode, plan2.instruction_cycle, plan2.maintain_sparepart, plan2.maintain_tool));
            }
        }
    }
}
