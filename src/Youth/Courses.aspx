<%@ Page Title="课程" Language="C#" MasterPageFile="~/Youth.master" AutoEventWireup="true" CodeBehind="Courses.aspx.cs" Inherits="Youth.Courses" %>
<%@ Register Src="~/LeftContent.ascx" TagPrefix="uc" TagName="LeftContent" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:LeftContent ID="LeftContent1" runat="server" />
    <h1>课程</h1>
</asp:Content>
