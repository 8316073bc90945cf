<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="ReportEngine.Default" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <dx:ASPxWebDocumentViewer ID="ASPxWebDocumentViewer1" runat="server" />
    </form>
</body>
</html>
