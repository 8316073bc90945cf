<%@ WebService Language="C#" CodeBehind="Service.cs" Class="zenriVia.Service" %>
