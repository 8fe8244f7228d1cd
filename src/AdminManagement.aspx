<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AdminManagement.aspx.cs" Inherits="Dashboard_AdminManagement" %>
<%@ Register Src="~/Message.ascx" TagPrefix="uc" TagName="Message" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Admin Management</title></head>
<body>
    <form id="form1" runat="server">
        <uc:Message ID="MessageBox" runat="server" />
        <h1>Admin Management</h1>
    </form>
</body>
</html>
