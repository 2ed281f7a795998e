<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<StoriesView[]>" %>
<table>
<tr><th>User</th><th>Action</th><th>Story</th><th>Author</th><th>From the stack of</th><th>When</th></tr>
<% foreach (var entry in Model) { %>
<tr>
  <td><%: Html.ActionLink(entry.ActingUser, "Activity", "Stack", new { id = entry.ActingUserId }, null) %></td>
  <td><%: entry.Action %></td>
  <td><%: Html.ActionLink(entry.Title, "View", "Story", new { id = entry.StoryId }, null) %></td>
  <td><%: Html.ActionLink(entry.Author, "Current", "Stack", new { id = entry.AuthorId }, null) %></td>
  <td><%: Html.ActionLink(entry.SourceUser, "Current", "Stack", new { id = entry.SourceUserId }, null) %></td>
  <td><%: entry.Time %></td>
</tr>
<% } %>
</table>
