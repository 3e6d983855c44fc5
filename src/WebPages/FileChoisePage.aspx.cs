/*
 * On first load, retargets the page's form so it posts the chosen file straight to the upload
 * handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ValsaNo.Practices.WebPages {
    /// <summary>
    /// FileChoisePage.aspx的后置代码。
    /// </summary>
    public class FileChoisePage : System.Web.UI.Page {
        /// <summary>
        /// 当页面登载时。
        /// </summary>
        /// <param name="sender">触发者。</param>
        /// <param name="e">事件上下文。</param>
        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) ResetSubmitUri();
        }

        /// <summary>
        /// 重置文件上传的提交路径。
        /// </summary>
        private void ResetSubmitUri() {
            Form.Action = ResolveUrl("~/Handlers/UploadActionHandler.ashx");
            Form.Target = "_self";
            // Without multipart encoding the browser would send no file content, and Request.Files
            // in the handler would be empty.
            Form.Enctype = "multipart/form-data";
        }
    }
}
