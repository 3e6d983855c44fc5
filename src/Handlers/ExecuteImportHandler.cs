/*
 * Runs the import on the collection stored in session under "DataSource", then sends the browser
 * back to the file choice page; the preview report links here.
 */
namespace ValsaNo.Practices.Handlers
{
    using System.Web;
    using System.Web.SessionState;
    using ValsaNo.Practices.ObjectContracts;

    /// <summary>
    /// 执行导入的HttpHandler处理框架。
    /// </summary>
    public class ExecuteImportHandler : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// 对会话中的数据源执行导入，然后返回文件选择页面。
        /// </summary>
        /// <param name="context">传入的操作上下文信息对象，用来获得Request数据和改变Response。</param>
        public void ProcessRequest(HttpContext context)
        {
            // 调用封装在ExcelDataItemCollection类中的执行数据导入的方法。
            (context.Session["DataSource"] as ExcelDataItemCollection)?.ExecuteImport();
            // When the session lacks that entry or it holds another type, the as-cast yields null,
            // the import is skipped, and the redirect still runs.
            context.Response.Redirect("~/WebPages/FileChoisePage.aspx"); // 执行导入之后返回文件选择页面
        }

        /// <summary>
        /// 实现IHttpHandler接口中的属性IsReusable，固定返回false
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }
    }
}
