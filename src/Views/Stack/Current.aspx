<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<StackView>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2><%: Model.User.Name %>'s stack</h2>
<p><%: Html.ActionLink("Activity of " + Model.User.Name, "Activity", new { id = Model.User.UserId }) %></p>
<ul>
<% foreach (var story in Model.Stories) { %>
  <li><%: Html.ActionLink(story.Title, "View", "Story", new { id = story.StoryId }, null) %></li>
<% } %>
</ul>
<h3>Popped, and gone from the stack since</h3>
<ul>
<% foreach (var story in Model.PoppedStories) { %>
  <li><%: Html.ActionLink(story.Title, "View", "Story", new { id = story.StoryId }, null) %></li>
<% } %>
</ul>
</asp:Content>
