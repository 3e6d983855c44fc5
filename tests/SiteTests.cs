using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace ValsaNo.Practices.Tests {
    /// <summary>
    /// 通过 HTTP 走完站点的各项工作；站点由 test.sh 先行启动。
    /// </summary>
    public class SiteTests {
        static readonly Uri Site = new Uri("http://127.0.0.1:8080/");

        /// <summary>
        /// With followRedirects false, a test sees the 302 itself rather than its target.
        /// </summary>
        static HttpClient NewClient(bool followRedirects = true) {
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = followRedirects, CookieContainer = new CookieContainer() }) { BaseAddress = Site };
        }

        /// <summary>
        /// Posts Data/Requests.xls (made with npm's xlsx package, bookType "biff8") as the upload form
        /// does, and follows the redirects to the report.
        /// </summary>
        static async Task<string> UploadWorkbook(HttpClient client) {
            var form = new MultipartFormDataContent();
            // The part is named excelFile and the workbook is found beside the test assembly.
            form.Add(new ByteArrayContent(System.IO.File.ReadAllBytes(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Requests.xls"))), "excelFile", "Requests.xls");
            var response = await client.PostAsync("Handlers/UploadActionHandler.ashx", form);
            // After redirects RequestMessage holds the last request, so this checks where the
            // chain ended.
            Assert.Equal("/Handlers/PreviewHandler.ashx", response.RequestMessage.RequestUri.AbsolutePath);
            return await response.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task OpeningTheSiteReachesTheUploadForm() {
            using (var client = NewClient(false)) {
                var root = await client.GetAsync("/");
                Assert.Equal(HttpStatusCode.Found, root.StatusCode);
                Assert.EndsWith("WebPages/XlsChoisePage.aspx", root.Headers.Location.OriginalString);

                var frame = await client.GetStringAsync("WebPages/XlsChoisePage.aspx");
                Assert.Contains("<iframe src=\"FileChoisePage.aspx\"", frame);

                var form = await client.GetStringAsync("WebPages/FileChoisePage.aspx");
                Assert.Contains("enctype=\"multipart/form-data\"", form);
                Assert.Contains("action=\"/Handlers/UploadActionHandler.ashx\"", form);
                Assert.Contains("<input type=\"file\"", form);
            }
        }

        [Fact]
        public async Task UploadingAWorkbookShowsItsReportWithTheBadCellsFlagged() {
            using (var client = NewClient()) {
                var report = await UploadWorkbook(client);
                // Only data rows have the htmDataTableEven or htmDataTableOdd class, so header
                // rows are left out. In each cell, group 1 holds its attributes and group 2 its
                // HTML-encoded text.
                var rows = Regex.Matches(report, "<tr class=\"htmDataTable(?:Even|Odd)\">(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                    .Select(row => Regex.Matches(row.Groups[1].Value, "<td([^>]*)>(.*?)</td>").Cast<Match>().ToArray()).ToArray();

                Assert.Equal(3, rows.Length);
                // Cell text stays HTML-encoded, hence &lt; and &amp;. Numbers show without
                // trailing zeros: 6500.5 and 13001.
                Assert.Equal(new[] { "信息部", "2026-03-01", "电子设备", "计算机", "笔记本电脑", "X1 &lt;Carbon&gt;", "2", "台", "6500.5", "13001", "报废", "旧机老化 &amp; 故障" },
                    rows[0].Select(cell => cell.Groups[2].Value));
                Assert.Equal("2026-04-15", rows[1][1].Groups[2].Value);
                // For each row, this gives the indexes of cells whose attributes contain
                // htmDataErrorCell. By the column order of the first row, 1, 3, 6 and 8 are the
                // date, detail category, count and price.
                var flagged = rows.Select(cells => Enumerable.Range(0, cells.Length).Where(i => cells[i].Groups[1].Value.Contains("htmDataErrorCell")).ToArray()).ToArray();
                Assert.Empty(flagged[0]);
                Assert.Empty(flagged[1]);
                Assert.Equal(new[] { 1, 3, 6, 8 }, flagged[2]);
            }
        }

        [Fact]
        public async Task ImportingTheReportCallsTheProcedureWithEveryRow() {
            using (var client = NewClient()) {
                await UploadWorkbook(client);
                // The import handler ends by redirecting to the upload form.
                var import = await client.GetAsync("Handlers/ExecuteImportHandler.ashx");
                Assert.Equal("/WebPages/FileChoisePage.aspx", import.RequestMessage.RequestUri.AbsolutePath);
            }
            // The SQL Server stand-in that start.sh runs logs each call it takes.
            var log = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../run/sqlserver.log"));
            // LastIndexOf takes the latest logged call. If none was logged it gives -1, and
            // Substring throws, which fails the test.
            var call = log.Substring(log.LastIndexOf("sp_ImportDataFromXlsDataSource" + Environment.NewLine + "@xDataContract = "));
            // All three report rows go in one call. The same bad fields the report flagged arrive
            // marked invalid.
            Assert.Contains("<ac:dataItemsCount>3</ac:dataItemsCount>", call);
            Assert.Contains("<ac:model isvalid=\"True\">X1 &lt;Carbon&gt;</ac:model>", call);
            Assert.Contains("<ac:assetName isvalid=\"True\">办公椅</ac:assetName>", call);
            Assert.Contains("<ac:preBuyingTime isvalid=\"False\">", call);
            Assert.Contains("detailsIsValid=\"False\"", call);
            Assert.Contains("<ac:count isvalid=\"False\">", call);
            Assert.Contains("priceisvalid=\"False\"", call);
        }
    }
}
