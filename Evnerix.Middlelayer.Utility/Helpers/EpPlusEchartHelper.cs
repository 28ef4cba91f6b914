/*
 * Adds bar charts to one worksheet and draws their series from cell ranges on a second worksheet.
 * On that second sheet, row 1 holds headers and data starts at row 2. rowCount, given to the
 * constructor, is the number of data rows, so most ranges run from row 2 to rowCount + 1.
 * CreateSliceChart instead follows the used range of the data sheet. Each public method adds one
 * chart named "chart" at position 50, 10 with a bold 15-point title.
 */
using System;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    public class EpPlusEchartHelper
    {
        private readonly ExcelWorksheet _worksheet1;
        private readonly ExcelWorksheet _worksheet2;
        private int _rowCount;

        public EpPlusEchartHelper(ExcelWorksheet worksheet1, ExcelWorksheet worksheet2, int rowCount)
        {
            _worksheet1 = worksheet1;
            _worksheet2 = worksheet2;
            _rowCount = rowCount;
        }

        /// <summary>
        /// 创建OEE柱状图
        /// </summary>
        public void CreateOeeChart()
        {
            var excelChart1 = _worksheet1.Drawings.AddChart("chart", eChartType.ColumnStacked) as ExcelBarChart;
            // Values come from column 3 and category labels from column 2, rows 2 to rowCount + 1.
            // The series header is the column 3 header.
            excelChart1?.Series.Add(_worksheet2.Cells[2, 3, _rowCount + 1, 3], _worksheet2.Cells[2, 2, _rowCount + 1, 2]).HeaderAddress = _worksheet2.Cells[1, 3];
            excelChart1?.SetPosition(50, 10);
            excelChart1.Title.Text = "OEE";
            excelChart1.Title.Font.Size = 15;
            excelChart1.Title.Font.Bold = true;
            excelChart1.Style = eChartStyle.Style15;
        }

        /// <summary>
        /// 创建OEE明细柱状图
        /// </summary>
        public void CreateOeeDetailChart()
        {
            var excelChart1 = _worksheet1.Drawings.AddChart("chart", eChartType.ColumnClustered) as ExcelBarChart;
            // rowCount counts data rows after the header, so the rows run from 2 to rowCount + 1.
            for (var i = 2; i <= _rowCount + 1; i++)
            {
                var title = _worksheet2.Cells[i, 2].Value.ToString();

                // Each data row becomes its own series: its values come from columns C to F, its
                // category labels from C1:F1 and its name from column B. E.g. row 3 plots C3:F3
                // under the name in B3.
                excelChart1?.Series.Add(_worksheet2.Cells[i, 3, i, 6], _worksheet2.Cells[1, 3, 1, 6]).HeaderAddress = _worksheet2.Cells[i, 2];
            }

            excelChart1?.SetPosition(50, 10);
            excelChart1.Title.Text = "OEE";
            excelChart1.Title.Font.Size = 15;
            excelChart1.Title.Font.Bold = true;
            excelChart1.Style = eChartStyle.Style15;
        }
        /// <summary>
        /// 创建设别切片柱状图
        /// </summary>
        public void CreateSliceChart()
        {
            var excelChart1 = _worksheet1.Drawings.AddChart("chart", eChartType.ColumnStacked100) as ExcelBarChart;
            // The category range spans the header row from column B to the last used column. E.g.
            // an end column of 5 gives "B1:E1".
            var header = "B1:" +
                         ToAlphaString(
                             _worksheet2.Dimension.End.Column) + "1";
            var hearderCells = _worksheet2.Cells[header];
            for (var i = _worksheet2.Dimension.Start.Row; i < _worksheet2.Dimension.End.Row + 1; i++)
            {
                // Row 1 holds the headers, so only later rows become series, each named by its
                // column A cell.
                if (i > 1)
                {
                    var title = _worksheet2.Cells[i, 2, i, _worksheet2.Dimension.End.Column];
                    excelChart1?.Series.Add(title, hearderCells).HeaderAddress = _worksheet2.Cells[i, 1];
                }
            }

            excelChart1?.SetPosition(50, 10);
            excelChart1.Title.Text = "设备切片分析";
            excelChart1.Title.Font.Size = 15;
            excelChart1.Title.Font.Bold = true;
            excelChart1.Style = eChartStyle.Style10;
        }
        /// <summary>
        /// 创建时间稼动效率分析表
        /// </summary>
        public void CreateEfficiencyAnalysis()
        {
            var title = _worksheet2.Cells[2, 2, _rowCount + 1, 2];
            var excelChart1 = _worksheet1.Drawings.AddChart("chart", eChartType.ColumnStacked) as ExcelBarChart;
            // There is one series: values from column B, category labels from column A, and its
            // name taken from C1.
            excelChart1?.Series.Add(title, _worksheet2.Cells[2, 1, _rowCount + 1, 1]).HeaderAddress = _worksheet2.Cells[1, 3];
            excelChart1?.SetPosition(50, 10);
            excelChart1.Title.Text = "时间稼动率";
            excelChart1.Title.Font.Size = 15;
            excelChart1.Title.Font.Bold = true;
            excelChart1.Style = eChartStyle.Style15;
        }

        /// <summary>
        /// Converts a 1-based column number to column letters in base 26 with no zero digit. E.g.
        /// 28 gives modulo 1, so 'B', then result 1 gives 'A', making "AB". 26 gives "Z", and 0 or
        /// less gives an empty string.
        /// </summary>
        private static string ToAlphaString(int value)
        {
            var result = value;
            var returnValue = string.Empty;
            while (result > 0)
            {
                var modulo = (result - 1) % 26;
                returnValue = Convert.ToChar(65 + modulo) + returnValue;

                result = (result - modulo) / 26;
            }

            return returnValue;
        }
    }
}
