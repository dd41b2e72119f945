<%@ Page Title="教育" Language="C#" MasterPageFile="~/Youth.master" AutoEventWireup="true" CodeBehind="Education.aspx.cs" Inherits="Youth.Education" %>
<%@ Register Src="~/LeftContent.ascx" TagPrefix="uc" TagName="LeftContent" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:LeftContent ID="LeftContent1" runat="server" />
    <h1>教育</h1>
</asp:Content>
