<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<StoryView>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2><%: Model.Title %></h2>
<p>By <%: Html.ActionLink(Model.Author, "Current", "Stack", new { id = Model.AuthorId }, null) %>,
  on the stack of <%: Html.ActionLink(Model.Owner, "Current", "Stack", new { id = Model.OwnerId }, null) %></p>
<p><%: Model.Content %></p>
<p><%: Html.ActionLink("History", "History", new { id = Model.StoryId }) %> |
  <%: Html.ActionLink("Pop onto my stack", "Pop", "Stack", new { storyid = Model.StoryId }, null) %></p>
</asp:Content>
