using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ValsaNo.Practices {
    /// <summary>
    /// Default.aspx的后置代码。
    /// </summary>
    public partial class DefaultPage : System.Web.UI.Page {
        /// <summary>
        /// 转向导入Excel数据的页面。
        /// </summary>
        private void RedirectToXlsChoisePage() {
            // Response.Redirect ends the response, so every request to the default page goes
            // straight to the spreadsheet upload page.
            Response.Redirect("WebPages/XlsChoisePage.aspx");
        }

        /// <summary>
        /// 当页面加载时。
        /// </summary>
        /// <param name="sender">触发对象。</param>
        /// <param name="e">当前请求上下文。</param>
        protected void Page_Load(object sender, EventArgs e) {
            RedirectToXlsChoisePage();
        }
    }
}
