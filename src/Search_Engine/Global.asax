<%@ Application Inherits="Search_Engine.MvcApplication" Language="C#" %>
