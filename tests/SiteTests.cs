using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace ValsaNo.Practices.Tests {
    /// <summary>
    /// 通过 HTTP 走完站点的各项工作；站点由 test.sh 先行启动。
    /// </summary>
    public class SiteTests {
        static readonly Uri Site = new Uri("http://127.0.0.1:8080/");

        static HttpClient NewClient(bool followRedirects = true) {
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = followRedirects, CookieContainer = new CookieContainer() }) { BaseAddress = Site };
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
    }
}
