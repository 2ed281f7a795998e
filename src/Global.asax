<%@ Application Inherits="MyStack.MvcApplication" Language="C#" %>
