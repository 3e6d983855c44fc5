<%@ Page Language="C#" MasterPageFile="~/MasterPages/BaseMasterPage.Master" AutoEventWireup="true" CodeBehind="PreviewRecordPage.aspx.cs" Inherits="ValsaNo.Practices.WebPages.PreviewRecordPage" %>
