<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ExpenseManagement.aspx.cs" Inherits="ExpenseManagement" %>
<%@ Register Src="~/Message.ascx" TagPrefix="uc" TagName="Message" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Expense Management</title></head>
<body>
    <form id="form1" runat="server">
        <uc:Message ID="MessageBox" runat="server" />
        <h1>Expense Management</h1>
    </form>
</body>
</html>
