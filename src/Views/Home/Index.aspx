<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<StoriesView>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Latest activity</h2>
<% if (Model == null) { %>
<p>Nothing has been pushed yet.</p>
<% } else { %>
<p>
  <%: Html.ActionLink(Model.ActingUser, "Activity", "Stack", new { id = Model.ActingUserId }, null) %>
  <%: Model.Action %>
  <%: Html.ActionLink(Model.Title, "View", "Story", new { id = Model.StoryId }, null) %>
  by <%: Html.ActionLink(Model.Author, "Current", "Stack", new { id = Model.AuthorId }, null) %>
  from the stack of <%: Html.ActionLink(Model.SourceUser, "Current", "Stack", new { id = Model.SourceUserId }, null) %>
</p>
<% } %>
</asp:Content>
