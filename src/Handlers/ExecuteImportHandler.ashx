<%@ WebHandler Language="C#" Class="ValsaNo.Practices.Handlers.ExecuteImportHandler" %>
