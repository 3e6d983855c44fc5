/*
 * On first load, reads the uploaded sheet named by the actionId query value, keeps the resulting
 * items in session state and redirects to the preview handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ValsaNo.Practices.ObjectContracts;

namespace ValsaNo.Practices.WebPages {
    /// <summary>
    /// PreviewRecordPage.aspx的后置代码。
    /// </summary>
    public class PreviewRecordPage : System.Web.UI.Page {
        /// <summary>
        /// 加载页面时。
        /// </summary>
        /// <param name="sender">事件触发者。</param>
        /// <param name="e">事件上下文。</param>
        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                var ds = GetDataSourceFromExcel();
                SaveDataSource(ds);
            }
        }

        /// <summary>
        /// 解析 Excel 数据表，生成数据源。
        /// </summary>
        /// <returns>由 Excel 数据表生成的数据源。</returns>
        private ExcelDataItemCollection GetDataSourceFromExcel() {
            // The actionId is the one the upload handler placed in its redirect.
            return ExcelDataItemCollection.ExecuteExcelQuery(Request.QueryString["actionId"]);
        }

        /// <summary>
        /// 保存数据源。
        /// </summary>
        private void SaveDataSource(ExcelDataItemCollection dataSource) {
            // Session state under "DataSource" lets the items outlive this request, since the
            // redirect that follows starts a new one.
            Session["DataSource"] = dataSource;
            Response.Redirect(this.ResolveUrl("~/Handlers/PreviewHandler.ashx"));
        }
    }
}
