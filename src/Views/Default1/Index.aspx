<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Index</title></head>
<body>
  <h1>Index</h1>
  <p><%: Html.ActionLink("Create New", "Create") %></p>
</body>
</html>
