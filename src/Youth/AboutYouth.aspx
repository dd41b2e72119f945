<%@ Page Title="关于Youth" Language="C#" MasterPageFile="~/Youth.master" AutoEventWireup="true" CodeBehind="AboutYouth.aspx.cs" Inherits="Youth.AboutYouth" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>关于Youth</h1>
</asp:Content>
