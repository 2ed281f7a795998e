<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Register</h2>
<p>Passwords must be at least <%: ViewData["PasswordLength"] %> characters long.</p>
<%: Html.ValidationSummary() %>
<% using (Html.BeginForm()) { %>
<p>User name: <%: Html.TextBox("userName") %></p>
<p>Email: <%: Html.TextBox("email") %></p>
<p>Password: <%: Html.Password("password") %></p>
<p>Confirm password: <%: Html.Password("confirmPassword") %></p>
<p><input type="submit" value="Register" /></p>
<% } %>
</asp:Content>
