<%@ WebService Language="C#" CodeBehind="ServiceForUpdate.cs" Class="zenriVia.ServiceForUpdate" %>
