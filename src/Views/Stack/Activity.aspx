<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<StoriesView[]>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>Activity</h2>
<% Html.RenderPartial("StoriesRows", Model); %>
</asp:Content>
