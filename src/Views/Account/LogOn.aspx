<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Log on</h2>
<%: Html.ValidationSummary() %>
<% using (Html.BeginForm()) { %>
<p>User name: <%: Html.TextBox("userName") %></p>
<p>Password: <%: Html.Password("password") %></p>
<p><input type="submit" value="Log on" /> or <%: Html.ActionLink("register", "Register") %></p>
<% } %>
</asp:Content>
