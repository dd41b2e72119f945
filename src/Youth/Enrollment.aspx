<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Enrollment.aspx.cs" Inherits="Youth.Enrollment" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>报名学员</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <h1>报名学员</h1>
        <asp:GridView ID="GridView1" runat="server" AllowPaging="true" PageSize="10" OnPageIndexChanging="GridView1_PageIndexChanging">
        </asp:GridView>
    </div>
    </form>
</body>
</html>
