<%@ Application Codebehind="WebApiApplication.cs" Inherits="valreVio.WebApiApplication" Language="C#" %>
