using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ValsaNo.Practices.WebPages {
    /// <summary>
    /// XlsChoisePage.aspx的后置代码。
    /// </summary>
    public class XlsChoisePage : System.Web.UI.Page {
        /// <summary>
        /// 当页面加载时。
        /// </summary>
        /// <param name="sender">事件处理程序。</param>
        /// <param name="e">当前上下文。</param>
        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
