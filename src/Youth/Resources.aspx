<%@ Page Title="资源" Language="C#" MasterPageFile="~/Youth.master" AutoEventWireup="true" CodeBehind="Resources.aspx.cs" Inherits="Youth.Resources" %>
<%@ Register Src="~/LeftContent.ascx" TagPrefix="uc" TagName="LeftContent" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:LeftContent ID="LeftContent1" runat="server" />
    <h1>资源</h1>
</asp:Content>
