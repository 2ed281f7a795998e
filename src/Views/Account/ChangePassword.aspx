<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Change password</h2>
<p><%: ViewData["Message"] %></p>
<p>New passwords must be at least <%: ViewData["PasswordLength"] %> characters long.</p>
<%: Html.ValidationSummary() %>
<% using (Html.BeginForm()) { %>
<p>Current password: <%: Html.Password("currentPassword") %></p>
<p>New password: <%: Html.Password("newPassword") %></p>
<p>Confirm new password: <%: Html.Password("confirmPassword") %></p>
<p><input type="submit" value="Change password" /></p>
<% } %>
</asp:Content>
