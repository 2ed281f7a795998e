<%@ Page Language="C#" AutoEventWireup="true" Inherits="MyStack._Default" %>
