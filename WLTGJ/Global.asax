<%@ Application Codebehind="Global.asax.cs" Inherits="WLTGJ.MvcApplication" Language="C#" %>
