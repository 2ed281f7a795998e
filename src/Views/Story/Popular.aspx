<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<StoryView[]>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Popular stories</h2>
<table>
<tr><th>Story</th><th>Author</th><th>Owner</th><th>Pops</th></tr>
<% foreach (var story in Model) { %>
<tr>
  <td><%: Html.ActionLink(story.Title, "View", new { id = story.StoryId }) %></td>
  <td><%: Html.ActionLink(story.Author, "Current", "Stack", new { id = story.AuthorId }, null) %></td>
  <td><%: Html.ActionLink(story.Owner, "Current", "Stack", new { id = story.OwnerId }, null) %></td>
  <td><%: story.Count %></td>
</tr>
<% } %>
</table>
</asp:Content>
