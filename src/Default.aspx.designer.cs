namespace ValsaNo.Practices {
    public partial class DefaultPage {
        /// <summary>
        /// form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
