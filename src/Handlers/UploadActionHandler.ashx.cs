/*
 * Saves the first uploaded file under a fresh id in the temporary folder, then redirects to the
 * preview page with that id in the query string, which the preview page uses to find the saved
 * file.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using ValsaNo.Practices.ObjectContracts;

namespace ValsaNo.Practices.Handlers {
    /// <summary>
    /// 处理 Excel 文件的上传。
    /// </summary>
    public class UploadActionHandler : IHttpHandler, IRequiresSessionState {
        #region 实例方法(ProcessRequest)
        /// <summary>
        /// 保存上传的文件并转向数据预览页面。
        /// </summary>
        /// <param name="context">当前环境。</param>
        public void ProcessRequest(HttpContext context) {
            // The id joins a new GUID with the hexadecimal hash of the current time; it names the
            // saved .xls file and is passed on in the redirect.
            var actionId = string.Format("{0}-{1}", Guid.NewGuid(), DateTime.Now.GetHashCode().ToString("X"));

            SaveToTemporaryFolder(context.Request, actionId);
            context.Response.Redirect(string.Format("~/WebPages/PreviewRecordPage.aspx?actionId={0}", actionId));
        } 
        #endregion
        #region 公开属性(IsReusable)
        /// <summary>
        /// False makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable {
            get {
                return false;
            }
        }
        #endregion 公开属性(IsReusable)
        #region 保存文件到临时文件中
        private void SaveToTemporaryFolder(HttpRequest request, string actionId) {
            // When no file is posted, nothing is saved, but the redirect below still runs.
            if (!object.ReferenceEquals(request.Files, null) && request.Files.Count > 0) {
                TemporaryDirectory tempDir = new TemporaryDirectory();

                if (!tempDir.BaseDirectory.Exists) tempDir.BaseDirectory.Create();
                request.Files[0].SaveAs(Path.Combine(tempDir.BaseDirectory.FullName, actionId) + ".xls");
            } 
        } 
        #endregion
    }
}
