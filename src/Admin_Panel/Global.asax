<%@ Application Inherits="Admin_Panel.MvcApplication" Language="C#" %>
