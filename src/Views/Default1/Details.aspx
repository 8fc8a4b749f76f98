<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Details</title></head>
<body>
  <h1>Details</h1>
  <p><%: Html.ActionLink("Back to List", "Index") %></p>
</body>
</html>
