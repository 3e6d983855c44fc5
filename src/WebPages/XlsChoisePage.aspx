<%@ Page Language="C#" MasterPageFile="~/MasterPages/BaseMasterPage.Master" AutoEventWireup="true" CodeBehind="XlsChoisePage.aspx.cs" Inherits="ValsaNo.Practices.WebPages.XlsChoisePage" %>
<asp:Content ContentPlaceHolderID="CtrlContentPlaceHolder_InBaseMasterPageBody" runat="server">
    <iframe src="FileChoisePage.aspx" width="100%" height="600" frameborder="0"></iframe>
</asp:Content>
