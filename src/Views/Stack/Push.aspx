<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<Story>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Push a story</h2>
<% using (Html.BeginForm()) { %>
<p>Title: <%: Html.TextBox("Title") %> <%: Html.ValidationMessage("Title") %></p>
<p>Content: <%: Html.ValidationMessage("Content") %><br /><%: Html.TextArea("Content") %></p>
<p><input type="submit" value="Push" /></p>
<% } %>
</asp:Content>
