using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ValsaNo.Practices.MasterPages {
    /// <summary>
    /// BaseMasterPage.Master的后置代码。
    /// </summary>
    public partial class BaseMasterPage : System.Web.UI.MasterPage {
        /// <summary>
        /// 当页面加载时。
        /// </summary>
        /// <param name="sender">事件处理程序。</param>
        /// <param name="e">当前上下文。</param>
        protected void Page_Load(object sender, EventArgs e) {

        }
    }
}
