<%@ Application Codebehind="Global.asax.cs" Inherits="ReportEngine.Global" Language="C#" %>
