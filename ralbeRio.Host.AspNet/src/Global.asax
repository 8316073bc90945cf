<%@ Application Language="C#" Inherits="ralbeRio.Host.AspNet.WebApiApplication" %>
