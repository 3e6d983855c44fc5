namespace ValsaNo.Practices.MasterPages {
    public partial class BaseMasterPage {
        /// <summary>
        /// CtrlContentPlaceHolder_InBaseMasterPageHeader 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder CtrlContentPlaceHolder_InBaseMasterPageHeader;

        /// <summary>
        /// CtrlForm_AspNetForm 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm CtrlForm_AspNetForm;

        /// <summary>
        /// CtrlContentPlaceHolder_InBaseMasterPageBody 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder CtrlContentPlaceHolder_InBaseMasterPageBody;
    }
}
