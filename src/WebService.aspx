<%@ Page Language="C#" Inherits="service_WebService" %>
