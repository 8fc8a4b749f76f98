<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Edit</title></head>
<body>
  <h1>Edit</h1>
  <% using (Html.BeginForm()) { %>
    <input type="submit" value="Edit" />
  <% } %>
  <p><%: Html.ActionLink("Back to List", "Index") %></p>
</body>
</html>
