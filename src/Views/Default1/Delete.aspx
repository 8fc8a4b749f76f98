<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Delete</title></head>
<body>
  <h1>Delete</h1>
  <% using (Html.BeginForm()) { %>
    <input type="submit" value="Delete" />
  <% } %>
  <p><%: Html.ActionLink("Back to List", "Index") %></p>
</body>
</html>
