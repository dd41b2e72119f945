<%@ Page Title="报名" Language="C#" MasterPageFile="~/Youth.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Youth._Default" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>报名</h1>
    姓名：<asp:TextBox ID="TBX_Name" runat="server"></asp:TextBox><br />
    性别：<asp:RadioButton ID="RadBtn_Sex_Male" runat="server" Text="男" GroupName="Sex" Checked="true" />
    <asp:RadioButton ID="RadBtn_Sex_Female" runat="server" Text="女" GroupName="Sex" /><br />
    年龄：<asp:TextBox ID="TBX_Age" runat="server"></asp:TextBox><br />
    手机号：<asp:TextBox ID="TBX_Phone" runat="server"></asp:TextBox><br />
    地区：<asp:DropDownList ID="DDList_Area" runat="server">
        <asp:ListItem>北京</asp:ListItem>
        <asp:ListItem>上海</asp:ListItem>
        <asp:ListItem>广州</asp:ListItem>
        <asp:ListItem>深圳</asp:ListItem>
    </asp:DropDownList><br />
    <asp:ImageButton ID="ImgBtn_Commit" runat="server" ImageUrl="~/Images/commit.png" AlternateText="提交学员信息" OnClick="ImgBtn_Commit_Click" />
    <asp:Label ID="Lbl_ErrorMsg" runat="server"></asp:Label>
</asp:Content>
