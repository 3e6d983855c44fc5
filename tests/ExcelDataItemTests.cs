/*
 * Checks ExcelDataItem's format checks, how its row constructor turns cells it cannot read into
 * marker values, and how GetXmlContract escapes text and flags each field. NewRow builds one-row
 * tables for the constructor tests. The contract test sets properties directly, using the same
 * markers the constructor test expects: DateTime.MinValue, int.MinValue, -1 and the empty string.
 */
using System;
using System.Data;
using ValsaNo.Practices.ObjectContracts;
using Xunit;

namespace ValsaNo.Practices.Tests {
    /// <summary>
    /// The validation rules behind the report's flagged cells.
    /// </summary>
    public class ExcelDataItemTests {
        /// <summary>
        /// Every column is typed object, so each cell keeps the type it is passed in with (string,
        /// double or DBNull). Rows.Add matches the values to the twelve columns by position.
        /// </summary>
        static DataRow NewRow(params object[] values) {
            var table = new DataTable();
            foreach (var name in new[] { "申购部门", "预购置时间", "资产大类", "资产小类", "资产名称", "规格型号", "数量", "单位", "单价", "合计金额", "原同类设备预处置", "购置理由" })
                table.Columns.Add(name, typeof(object));
            return table.Rows.Add(values);
        }

        /// <summary>
        /// A calendar check applies as well as a pattern check: 2026-02-30 fails although each part
        /// is in range. Slashes, month 13, year 0999 and the empty string also fail.
        /// </summary>
        [Theory]
        [InlineData("2026-03-01", true)]
        [InlineData("2026-4-15 8:30:00", true)]
        [InlineData("2026/03/01", false)]
        [InlineData("2026-13-01", false)]
        [InlineData("2026-02-30", false)]
        [InlineData("0999-01-01", false)]
        [InlineData("", false)]
        public void DatesAreYearMonthDayWithDashes(string value, bool valid) {
            Assert.Equal(valid, ExcelDataItem.IsValidDateFormat(value));
        }

        /// <summary>
        /// Leading zeros pass here, unlike prices; a sign, a decimal point or null fail.
        /// </summary>
        [Theory]
        [InlineData("10", true)]
        [InlineData("007", true)]
        [InlineData("-1", false)]
        [InlineData("1.5", false)]
        [InlineData(null, false)]
        public void CountsAreUnsignedDigits(string value, bool valid) {
            Assert.Equal(valid, ExcelDataItem.IsValidIntegerFormat(value));
        }

        /// <summary>
        /// At most two decimals pass (1.234 fails). A leading zero is allowed only right before the
        /// point, as in 0.99, so 00.5 and 012 fail; a thousands comma fails too.
        /// </summary>
        [Theory]
        [InlineData("0.99", true)]
        [InlineData("1200", true)]
        [InlineData("00.5", false)]
        [InlineData("012", false)]
        [InlineData("1,200", false)]
        [InlineData("1.234", false)]
        [InlineData("-1", false)]
        public void PricesHaveNoSignSeparatorOrLeadingZero(string value, bool valid) {
            Assert.Equal(valid, ExcelDataItem.IsValidCurrencyFormat(value));
        }

        [Fact]
        public void BadCellsBecomeTheirMarkers() {
            var good = new ExcelDataItem(NewRow("信息部", "2026-03-01", "电子设备", "计算机", "笔记本电脑", "X1", 2.0, "台", 6500.5, 13001.0, "报废", "老化"));
            Assert.Equal(new DateTime(2026, 3, 1), good.PreBuyingTime);
            Assert.Equal(2, good.Count);
            Assert.Equal(6500.5m, good.Price);
            Assert.Equal(13001m, good.TotalAmount);
            // The count cell ends in U+3000, the full-width space; the test expects it trimmed so
            // that 4 is read.
            Assert.Equal(4, new ExcelDataItem(NewRow("信息部", "2026-03-01", "电子设备", "计算机", "键盘", "K1", "4\u3000", "台", "10", "40", "报废", "老化")).Count);

            // Each unreadable cell gets its marker: the bad date DateTime.MinValue, the DBNull
            // category the empty string, the non-digit count int.MinValue, and the comma price and
            // DBNull total -1.
            var bad = new ExcelDataItem(NewRow("财务部", "2026/13/45", "电子设备", DBNull.Value, "打印机", "P-1", "三", "台", "1,200", DBNull.Value, "转卖", "更换"));
            Assert.Equal(DateTime.MinValue, bad.PreBuyingTime);
            Assert.Equal(string.Empty, bad.DetailsCategory);
            Assert.Equal(int.MinValue, bad.Count);
            Assert.Equal(-1m, bad.Price);
            Assert.Equal(-1m, bad.TotalAmount);
        }

        [Fact]
        public void TheXmlContractEscapesTextAndFlagsTheMarkers() {
            var item = new ExcelDataItem {
                RequisitionDepartment = "R&D <1>", PreBuyingTime = DateTime.MinValue, OverallCategory = "A", DetailsCategory = "B", Name = "\"Pad\"",
                Model = string.Empty, Count = int.MinValue, Unit = "台", Price = -1, TotalAmount = 20, PreDisposal = null, ReasonOfBuyNewOne = "新"
            };
            // The id 7 becomes the element's id attribute. Text goes through XML escaping, so &,
            // <, > and quotes become entities. Each marker value, including the empty Model and
            // the null PreDisposal, gets isvalid False.
            var xml = item.GetXmlContract(7);

            Assert.StartsWith("<ac:dataItem id=\"7\">", xml);
            Assert.Contains("<ac:requisitionDepartment isvalid=\"True\">R&amp;D &lt;1&gt;</ac:requisitionDepartment>", xml);
            Assert.Contains("<ac:assetName isvalid=\"True\">&quot;Pad&quot;</ac:assetName>", xml);
            Assert.Contains("<ac:preBuyingTime isvalid=\"False\">", xml);
            Assert.Contains("<ac:count isvalid=\"False\">", xml);
            Assert.Contains("<ac:amount priceisvalid=\"False\" price=\"-1\" totalisvalid=\"True\" total=\"20\" />", xml);
            Assert.Contains("<ac:model isvalid=\"False\"></ac:model>", xml);
            Assert.Contains("<ac:disposalMethod isvalid=\"False\"></ac:disposalMethod>", xml);
        }
    }
}
