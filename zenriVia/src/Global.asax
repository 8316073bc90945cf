<%@ Application Codebehind="Global.asax.cs" Inherits="zenriVia.Global_asax" Language="C#" %>
