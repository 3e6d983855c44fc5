<%@ Page Language="C#" MasterPageFile="~/MasterPages/BaseMasterPage.Master" AutoEventWireup="true" CodeBehind="FileChoisePage.aspx.cs" Inherits="ValsaNo.Practices.WebPages.FileChoisePage" %>
<asp:Content ContentPlaceHolderID="CtrlContentPlaceHolder_InBaseMasterPageBody" runat="server">
    <input type="file" name="excelFile" accept=".xls" />
    <input type="submit" value="上传" />
</asp:Content>
