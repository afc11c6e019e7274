<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SepPayCallbackTest.aspx.cs" Inherits="AllaVex.SepPayCallbackTest" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml" dir="rtl">
<head runat="server">
    <meta charset="utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblMessage" runat="server"></asp:Label>
    </form>
</body>
</html>
