<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SepPayTest.aspx.cs" Inherits="AllaVex.SepPayTest" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml" dir="rtl">
<head runat="server">
    <meta charset="utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="txtId" runat="server"></asp:TextBox>
        <asp:Button ID="btnGetToken" runat="server" Text="Get token" OnClick="btnGetToken_Click" />
        <br />
        <asp:Label ID="lblMessage" runat="server"></asp:Label>
    </form>
</body>
</html>
