/*
 * Renders the session's "DataSource" collection as an HTML preview report through
 * TransformReportGenerator and writes it as the response body; the report flags invalid cells and
 * links to the import handler.
 */
namespace ValsaNo.Practices.Handlers
{
    using System.Web;
    using System.Web.SessionState;
    using ValsaNo.Practices.ObjectContracts;
    using ValsaNo.Practices.ObjectContracts.Internal;

    /// <summary>
    /// 预览数据转换报告的HttpHandler。
    /// </summary>
    public class PreviewHandler : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// 利用生成的数据转换报告类的TransformText方法，将会话中的数据源输出为HTML报告。
        /// </summary>
        /// <param name="context">将Web请求信息传入过来的上下文对象。</param>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            context.Response.Clear();

            TransformReportGenerator generator = new TransformReportGenerator();
            // A non-collection entry makes this cast throw; a missing entry leaves null, which
            // TransformText fails on at DataSource.Count.
            generator.DataSource = (ExcelDataItemCollection)context.Session["DataSource"];

            context.Response.Write(generator.TransformText()); // 输出数据转换报告
        }

        /// <summary>
        /// 实现IHttpHandler接口中的属性IsReusable。固定返回false。
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }
    }
}
