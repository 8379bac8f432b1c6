<%@ Page Language="C#" Inherits="service_UploadFiles" %>
